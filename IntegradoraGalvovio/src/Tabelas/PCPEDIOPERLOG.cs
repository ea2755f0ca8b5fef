/*
 * Maps one row of the Oracle table PCPEDIOPERLOG to a class, with one private field and one
 * get/set property per column. The XML and DataObjectField attributes give each column's name,
 * Oracle type, key membership, nullability and length. The static methods open a new Persistencia
 * on the connection string from OracleObjeto and hand it a raw WHERE fragment, either to load
 * matching rows as PCPedioperlog objects or to test whether any exist.
 */
using System;
using System.Collections.Generic;
using Integradora.BancoDados;


namespace Integradora.Galvovio.Tabelas
{
	/// <summary>
	/// The XmlType name matches the literal returned by GetTableName, so a rename must change both.
	/// </summary>
	[System.Xml.Serialization.XmlType("PCPEDIOPERLOG")]
	public class PCPedioperlog : OracleTable
	{
		//Fields

		private string cgccli;

		private decimal codintegracao;

		private Nullable<decimal> codpromocaomed;

		private Nullable<DateTime> dtinclusao;

		private decimal integradora;

		private string numpedvan;

		private decimal numseq;

		private decimal percdesc;

		private decimal preco;

		private decimal qt;

		private decimal st;

		private decimal tipocodintegracao;

		private decimal vlrepasse;



		/// <summary>
		/// DataObjectField arguments are primary key, identity, nullable and length; here the
		/// column is a non-null key part of length 18.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "CGCCLI", DataType = "VARCHAR2", IsNullable = false)]

		[System.ComponentModel.DataObjectField(true, false, false, 18)]

		public string Cgccli
		{
			get
			{
				return this.cgccli;
			}
			set
			{
				this.cgccli = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName = "CODINTEGRACAO", DataType = "NUMBER", IsNullable = false)]

		[System.ComponentModel.DataObjectField(true, false, false, 16)]

		public decimal Codintegracao
		{
			get
			{
				return this.codintegracao;
			}
			set
			{
				this.codintegracao = value;
			}
		}

		/// <summary>
		/// Of the decimal columns, only this one uses Nullable&lt;decimal&gt;, so a missing
		/// promotion can be held as null rather than a number.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "CODPROMOCAOMED", DataType = "NUMBER", IsNullable = true)]

		[System.ComponentModel.DataObjectField(false, false, true, 9)]

		public Nullable<decimal> Codpromocaomed
		{
			get
			{
				return this.codpromocaomed;
			}
			set
			{
				this.codpromocaomed = value;
			}
		}

		/// <summary>
		/// This is a key column whose property type is Nullable&lt;DateTime&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "DTINCLUSAO", DataType = "DATE", IsNullable = false)]

		[System.ComponentModel.DataObjectField(true, false, false, 7)]

		public Nullable<DateTime> Dtinclusao
		{
			get
			{
				return this.dtinclusao;
			}
			set
			{
				this.dtinclusao = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName = "INTEGRADORA", DataType = "NUMBER", IsNullable = false)]

		[System.ComponentModel.DataObjectField(true, false, false, 6)]

		public decimal Integradora
		{
			get
			{
				return this.integradora;
			}
			set
			{
				this.integradora = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName = "NUMPEDVAN", DataType = "VARCHAR2", IsNullable = false)]

		[System.ComponentModel.DataObjectField(true, false, false, 15)]

		public string Numpedvan
		{
			get
			{
				return this.numpedvan;
			}
			set
			{
				this.numpedvan = value;
			}
		}

		/// <summary>
		/// This column is outside the key and declared nullable, but its property is a plain
		/// decimal, so it cannot hold null.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "NUMSEQ", DataType = "NUMBER", IsNullable = true)]

		[System.ComponentModel.DataObjectField(false, false, true, 20)]

		public decimal Numseq
		{
			get
			{
				return this.numseq;
			}
			set
			{
				this.numseq = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName = "PERCDESC", DataType = "NUMBER", IsNullable = true)]

		[System.ComponentModel.DataObjectField(false, false, true, 18)]

		public decimal Percdesc
		{
			get
			{
				return this.percdesc;
			}
			set
			{
				this.percdesc = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName = "PRECO", DataType = "NUMBER", IsNullable = true)]

		[System.ComponentModel.DataObjectField(false, false, true, 12)]

		public decimal Preco
		{
			get
			{
				return this.preco;
			}
			set
			{
				this.preco = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName = "QT", DataType = "NUMBER", IsNullable = true)]

		[System.ComponentModel.DataObjectField(false, false, true, 20)]

		public decimal Qt
		{
			get
			{
				return this.qt;
			}
			set
			{
				this.qt = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName = "ST", DataType = "NUMBER", IsNullable = true)]

		[System.ComponentModel.DataObjectField(false, false, true, 18)]

		public decimal St
		{
			get
			{
				return this.st;
			}
			set
			{
				this.st = value;
			}
		}

		/// <summary>
		/// Cgccli, Codintegracao, Dtinclusao, Integradora, Numpedvan and this column are the six
		/// members flagged as key parts; the length here is 1.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "TIPOCODINTEGRACAO", DataType = "NUMBER", IsNullable = false)]

		[System.ComponentModel.DataObjectField(true, false, false, 1)]

		public decimal Tipocodintegracao
		{
			get
			{
				return this.tipocodintegracao;
			}
			set
			{
				this.tipocodintegracao = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName = "VLREPASSE", DataType = "NUMBER", IsNullable = true)]

		[System.ComponentModel.DataObjectField(false, false, true, 18)]

		public decimal Vlrepasse
		{
			get
			{
				return this.vlrepasse;
			}
			set
			{
				this.vlrepasse = value;
			}
		}



		#region Methods

		/// <summary>
		/// Overrides the OracleTable member and returns the same table name used in the XmlType
		/// attribute.
		/// </summary>
		public override string GetTableName()
		{
			return "PCPEDIOPERLOG";
		}

		/// <summary>
		/// The where text is passed to Persistencia.Listar unchanged, so it must be a valid
		/// condition on this table's columns. A new Persistencia is built on every call.
		/// </summary>
		public static List<PCPedioperlog> Listar(string where)
		{
			var banco = new Persistencia(OracleObjeto.GetStringConnection());

			return banco.Listar<PCPedioperlog>(where);
		}

		/// <summary>
		/// Passes the condition 1=1, which is true for every row, so no row is filtered out.
		/// </summary>
		public static List<PCPedioperlog> Listar()
		{
			return Listar("1=1");
		}

		/// <summary>
		/// Builds its own Persistencia like Listar, passes the where text unchanged and returns
		/// whether any matching row exists instead of loading the rows.
		/// </summary>
		public static Boolean Existe(string where)
		{
			var banco = new Persistencia(OracleObjeto.GetStringConnection());

			return banco.Existe<PCPedioperlog>(where);
		}
		#endregion
	}
}
