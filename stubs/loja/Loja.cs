// Stand-in for the store's SOAP services that the ERP calls: StockServices (setStock),
// CustomerServices (updateCustomer), VoucherServices (replaceVoucher), PriceService
// (integrateProductPriceFromSku) and TrackingServicesMediator_ep (captureTracking).
// It listens on http://127.0.0.1:<porta>/ (first argument, else LOJA_PORT, else 8090), accepts any
// path, keeps what it receives and answers from that. A GET lists everything it holds, one line per
// item; each item stored is also printed to stdout:
//   estoque loja=<storeId> sku=<skuId> quantidade=<quantity>
//   preco sku=<skuId> <priceTp>=<priceValue> ...
//   cliente documento=<documentNr> status=<status>
//   voucher documento=<customerDocumentNr> valor=<value>
//   tracking pedido=<orderId> ponto=<controlPointId> data=<occurrenceDt> [nota=... serie=... emissao=... chave=... emitente=...] [itens=<sku>:<qt>:<unit>:<total>,...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace Loja
{
    public class Program
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        // (loja, sku) -> quantidade
        private static readonly SortedDictionary<Tuple<string, string>, int> Estoques = new SortedDictionary<Tuple<string, string>, int>();

        // sku -> (tipo de preço, valor), na ordem recebida
        private static readonly SortedDictionary<string, List<KeyValuePair<string, decimal>>> Precos = new SortedDictionary<string, List<KeyValuePair<string, decimal>>>();

        // documento -> status
        private static readonly SortedDictionary<long, string> Clientes = new SortedDictionary<long, string>();

        // documento -> valor do voucher
        private static readonly SortedDictionary<decimal, decimal> Vouchers = new SortedDictionary<decimal, decimal>();

        // pedido -> trackings recebidos, na ordem de chegada
        private static readonly SortedDictionary<long, List<string>> Trackings = new SortedDictionary<long, List<string>>();

        public static void Main(string[] args)
        {
            string porta = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("LOJA_PORT");
            if (string.IsNullOrEmpty(porta))
                porta = "8090";

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + Convert.ToInt32(porta, CultureInfo.InvariantCulture) + "/");
            listener.Start();
            Console.WriteLine("Loja ouvindo em http://127.0.0.1:" + porta + "/");

            while (true)
            {
                HttpListenerContext contexto = listener.GetContext();
                try
                {
                    Atender(contexto);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Erro: " + ex.Message);
                    try { contexto.Response.Abort(); } catch { }
                }
            }
        }

        private static void Atender(HttpListenerContext contexto)
        {
            if (contexto.Request.HttpMethod == "GET")
            {
                Responder(contexto.Response, 200, "text/plain; charset=utf-8", Listar());
                return;
            }

            XmlDocument documento = new XmlDocument();
            XmlElement corpo = null;
            try
            {
                documento.Load(contexto.Request.InputStream);
                XmlElement body = Filho(documento.DocumentElement, "Body");
                corpo = body == null ? null : body.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            }
            catch (XmlException ex)
            {
                Responder(contexto.Response, 500, "text/xml; charset=utf-8", Falha("XML inválido: " + ex.Message));
                return;
            }

            if (corpo == null)
            {
                Responder(contexto.Response, 500, "text/xml; charset=utf-8", Falha("Envelope SOAP sem Body"));
                return;
            }

            string operacao = (contexto.Request.Headers["SOAPAction"] ?? "").Trim('"', ' ');
            if (operacao == "")
            {
                operacao = corpo.LocalName;
                if (operacao.EndsWith("Request"))
                    operacao = operacao.Substring(0, operacao.Length - "Request".Length);
            }

            string campo;
            string valor;
            switch (operacao)
            {
                case "setStock":
                    campo = "result";
                    valor = SetStock(corpo);
                    break;
                case "integrateProductPriceFromSku":
                    campo = "result";
                    valor = IntegrateProductPriceFromSku(corpo);
                    break;
                case "updateCustomer":
                    campo = "status";
                    valor = UpdateCustomer(corpo);
                    break;
                case "replaceVoucher":
                    campo = "success";
                    valor = XmlConvert.ToString(ReplaceVoucher(corpo));
                    break;
                case "captureTracking":
                    campo = "success";
                    valor = XmlConvert.ToString(CaptureTracking(corpo));
                    break;
                default:
                    Responder(contexto.Response, 500, "text/xml; charset=utf-8", Falha("Operação desconhecida: " + operacao));
                    return;
            }

            Responder(contexto.Response, 200, "text/xml; charset=utf-8", Resposta(corpo.NamespaceURI, operacao + "Response", campo, valor));
        }

        private static string SetStock(XmlElement requisicao)
        {
            string loja = Texto(requisicao, "storeId");
            List<XmlElement> itens = Filhos(Filho(requisicao, "stockList"), "stock");

            if (string.IsNullOrEmpty(loja))
                return "Erro: storeId ausente";
            if (itens.Count == 0)
                return "Erro: stockList vazia";

            List<KeyValuePair<string, int>> recebidos = new List<KeyValuePair<string, int>>();
            foreach (XmlElement item in itens)
            {
                string sku = Texto(item, "skuId");
                int quantidade;
                if (string.IsNullOrEmpty(sku))
                    return "Erro: skuId ausente";
                if (!int.TryParse(Texto(item, "quantity"), NumberStyles.Integer, CultureInfo.InvariantCulture, out quantidade))
                    return "Erro: quantity ausente ou inválida para o sku " + sku;
                recebidos.Add(new KeyValuePair<string, int>(sku, quantidade));
            }

            foreach (KeyValuePair<string, int> item in recebidos)
            {
                Tuple<string, string> chave = Tuple.Create(loja, item.Key);
                Estoques[chave] = item.Value;
                Console.WriteLine(LinhaEstoque(chave, item.Value));
            }

            return "Sucesso";
        }

        private static string IntegrateProductPriceFromSku(XmlElement requisicao)
        {
            List<XmlElement> skus = Filhos(Filho(requisicao, "sku_list"), "sku");
            if (skus.Count == 0)
                return "ERRO: sku_list vazia";

            List<KeyValuePair<string, List<KeyValuePair<string, decimal>>>> recebidos = new List<KeyValuePair<string, List<KeyValuePair<string, decimal>>>>();
            foreach (XmlElement sku in skus)
            {
                string skuId = Texto(sku, "skuId");
                if (string.IsNullOrEmpty(skuId))
                    return "ERRO: skuId ausente";

                List<KeyValuePair<string, decimal>> precos = new List<KeyValuePair<string, decimal>>();
                foreach (XmlElement preco in Filhos(Filho(sku, "productPriceList"), "productPrice"))
                {
                    string tipo = Texto(preco, "priceTp");
                    decimal valor;
                    if (string.IsNullOrEmpty(tipo))
                        return "ERRO: priceTp ausente no sku " + skuId;
                    if (!decimal.TryParse(Texto(preco, "priceValue"), NumberStyles.Number, CultureInfo.InvariantCulture, out valor))
                        return "ERRO: priceValue ausente ou inválido no sku " + skuId + ", tipo " + tipo;
                    precos.Add(new KeyValuePair<string, decimal>(tipo, valor));
                }

                if (precos.Count == 0)
                    return "ERRO: productPriceList vazia no sku " + skuId;
                recebidos.Add(new KeyValuePair<string, List<KeyValuePair<string, decimal>>>(skuId, precos));
            }

            foreach (KeyValuePair<string, List<KeyValuePair<string, decimal>>> item in recebidos)
            {
                Precos[item.Key] = item.Value;
                Console.WriteLine(LinhaPreco(item.Key, item.Value));
            }

            return "OK";
        }

        private static string UpdateCustomer(XmlElement requisicao)
        {
            long documento;
            if (!long.TryParse(Texto(Filho(requisicao, "customer"), "documentNr"), NumberStyles.Integer, CultureInfo.InvariantCulture, out documento) || documento <= 0)
                return "ERRO: documentNr ausente ou inválido";

            string status = Texto(requisicao, "status") ?? "";
            Clientes[documento] = status;
            Console.WriteLine(LinhaCliente(documento, status));

            return "OK";
        }

        private static bool ReplaceVoucher(XmlElement requisicao)
        {
            List<XmlElement> cupons = Filhos(Filho(requisicao, "coupons"), "coupon");
            if (cupons.Count == 0)
                return false;

            List<KeyValuePair<decimal, decimal>> recebidos = new List<KeyValuePair<decimal, decimal>>();
            foreach (XmlElement cupom in cupons)
            {
                decimal documento;
                decimal valor;
                if (!decimal.TryParse(Texto(cupom, "customerDocumentNr"), NumberStyles.Number, CultureInfo.InvariantCulture, out documento) || documento <= 0)
                    return false;
                if (!decimal.TryParse(Texto(cupom, "value"), NumberStyles.Number, CultureInfo.InvariantCulture, out valor))
                    return false;
                recebidos.Add(new KeyValuePair<decimal, decimal>(documento, valor));
            }

            foreach (KeyValuePair<decimal, decimal> item in recebidos)
            {
                Vouchers[item.Key] = item.Value;
                Console.WriteLine(LinhaVoucher(item.Key, item.Value));
            }

            return true;
        }

        private static bool CaptureTracking(XmlElement requisicao)
        {
            List<XmlElement> registros = Filhos(Filho(requisicao, "trackingList"), "Tracking");
            if (registros.Count == 0)
                return false;

            List<KeyValuePair<long, string>> recebidos = new List<KeyValuePair<long, string>>();
            foreach (XmlElement registro in registros)
            {
                long pedido;
                if (!long.TryParse(Texto(registro, "orderId"), NumberStyles.Integer, CultureInfo.InvariantCulture, out pedido) || pedido <= 0)
                    return false;

                string ponto = Texto(registro, "controlPointId");
                if (string.IsNullOrEmpty(ponto))
                    return false;

                StringBuilder descricao = new StringBuilder("ponto=" + ponto);
                descricao.Append(" data=").Append(Texto(registro, "occurrenceDt"));

                XmlElement nota = Filho(registro, "invoiceInfo");
                if (nota != null)
                {
                    descricao.Append(" nota=").Append(Texto(nota, "invoiceNumber"));
                    descricao.Append(" serie=").Append(Texto(nota, "invoiceSerialNumber"));
                    descricao.Append(" emissao=").Append(Texto(nota, "invoiceEmissionDate"));
                    descricao.Append(" chave=").Append(Texto(nota, "invoiceEletronicKey"));
                    descricao.Append(" emitente=").Append(Texto(nota, "issuerDocumentNr"));
                }

                List<string> itens = Filhos(Filho(registro, "skuDeliveryTrackingList"), "SkuDeliveryTracking")
                    .Select(i => string.Format("{0}:{1}:{2}:{3}", Texto(i, "skuId"), Texto(i, "preparedQt"), Texto(i, "unitPrice"), Texto(i, "totalPrice")))
                    .ToList();
                if (itens.Count > 0)
                    descricao.Append(" itens=").Append(string.Join(",", itens));

                recebidos.Add(new KeyValuePair<long, string>(pedido, descricao.ToString()));
            }

            foreach (KeyValuePair<long, string> item in recebidos)
            {
                List<string> lista;
                if (!Trackings.TryGetValue(item.Key, out lista))
                {
                    lista = new List<string>();
                    Trackings[item.Key] = lista;
                }
                lista.Add(item.Value);
                Console.WriteLine(LinhaTracking(item.Key, item.Value));
            }

            return true;
        }

        private static string Listar()
        {
            StringBuilder texto = new StringBuilder();
            foreach (KeyValuePair<Tuple<string, string>, int> item in Estoques)
                texto.Append(LinhaEstoque(item.Key, item.Value)).Append('\n');
            foreach (KeyValuePair<string, List<KeyValuePair<string, decimal>>> item in Precos)
                texto.Append(LinhaPreco(item.Key, item.Value)).Append('\n');
            foreach (KeyValuePair<long, string> item in Clientes)
                texto.Append(LinhaCliente(item.Key, item.Value)).Append('\n');
            foreach (KeyValuePair<decimal, decimal> item in Vouchers)
                texto.Append(LinhaVoucher(item.Key, item.Value)).Append('\n');
            foreach (KeyValuePair<long, List<string>> item in Trackings)
                foreach (string registro in item.Value)
                    texto.Append(LinhaTracking(item.Key, registro)).Append('\n');
            return texto.ToString();
        }

        private static string LinhaEstoque(Tuple<string, string> chave, int quantidade)
        {
            return string.Format(CultureInfo.InvariantCulture, "estoque loja={0} sku={1} quantidade={2}", chave.Item1, chave.Item2, quantidade);
        }

        private static string LinhaPreco(string sku, List<KeyValuePair<string, decimal>> precos)
        {
            return "preco sku=" + sku + string.Concat(precos.Select(p => " " + p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }

        private static string LinhaCliente(long documento, string status)
        {
            return string.Format(CultureInfo.InvariantCulture, "cliente documento={0} status={1}", documento, status);
        }

        private static string LinhaVoucher(decimal documento, decimal valor)
        {
            return string.Format(CultureInfo.InvariantCulture, "voucher documento={0} valor={1}", documento, valor);
        }

        private static string LinhaTracking(long pedido, string descricao)
        {
            return string.Format(CultureInfo.InvariantCulture, "tracking pedido={0} {1}", pedido, descricao);
        }

        private static XmlElement Filho(XmlElement pai, string nome)
        {
            return pai == null ? null : pai.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == nome);
        }

        private static List<XmlElement> Filhos(XmlElement pai, string nome)
        {
            return pai == null ? new List<XmlElement>() : pai.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == nome).ToList();
        }

        private static string Texto(XmlElement pai, string nome)
        {
            XmlElement elemento = Filho(pai, nome);
            return elemento == null ? null : elemento.InnerText.Trim();
        }

        private static string Resposta(string ns, string elemento, string campo, string valor)
        {
            return Envelope(w =>
            {
                w.WriteStartElement("r", elemento, ns);
                w.WriteElementString(campo, "", valor);
                w.WriteEndElement();
            });
        }

        private static string Falha(string mensagem)
        {
            return Envelope(w =>
            {
                w.WriteStartElement("soap", "Fault", SoapNs);
                w.WriteElementString("faultcode", "", "soap:Client");
                w.WriteElementString("faultstring", "", mensagem);
                w.WriteEndElement();
            });
        }

        private static string Envelope(Action<XmlWriter> corpo)
        {
            StringBuilder texto = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(texto, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                corpo(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + texto;
        }

        private static void Responder(HttpListenerResponse resposta, int codigo, string tipo, string texto)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(texto);
            resposta.StatusCode = codigo;
            resposta.ContentType = tipo;
            resposta.ContentLength64 = bytes.Length;
            using (Stream saida = resposta.OutputStream)
            {
                saida.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
