/*
 * Holds two nullable DateTime properties, Dtinclusao and Dtalteracao, and a string Obsintegracao,
 * each a plain get/set over a private field with no checks or defaults.
 */
using System;

namespace Integradora.QuareTra.Retornos
{
        

    public class BaseTabelas
    {

        private  DateTime? dtinclusao;
        public  DateTime? Dtinclusao
		{
			get
			{
				return dtinclusao;
			}
			set
			{
				dtinclusao = value;
			}
		}

        private  DateTime? dtalteracao;
        public  DateTime? Dtalteracao
		{
			get
			{
				return dtalteracao;
			}
			set
			{
				dtalteracao = value;
			}
		}

        private string obsintegracao;
        public string Obsintegracao
		{
			get
			{
				return obsintegracao;
			}
			set
			{
				obsintegracao = value;
			}
		}
    }
}
