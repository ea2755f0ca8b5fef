/*
 * Translates the order and customer status enums to and from the three-letter codes the web
 * services exchange. It also gives each order status a description, which Controle sends alongside
 * the code. The enum-to-code methods return an empty string for a value with no case. The
 * code-to-enum overloads fall back to a fixed default, so an unknown or null code never throws.
 * Matching is exact and case-sensitive.
 */
namespace Integradora.BelviRix
{
    public class Tipos
    {
        /// <summary>
        /// StatusCliente.Novo has no case and yields an empty string.
        /// </summary>
        public static string ObterSiglaStatusCliente(StatusCliente status)
        {
            switch (status)
            {
                case StatusCliente.Aprovado:
                    return "APV";

                case StatusCliente.Bloqueado:
                    return "RPV";

                case StatusCliente.Pendente:
                    return "PEN";
            }

            return "";
        }

        /// <summary>
        /// Shares its name with the method above and is chosen by argument type. Any code other
        /// than the three listed maps to Bloqueado, including "apv" in lower case and null.
        /// </summary>
        public static StatusCliente ObterSiglaStatusCliente(string status)
        {
            switch (status)
            {
                case "APV":
                    return StatusCliente.Aprovado;

                case "RPV":
                    return StatusCliente.Bloqueado;

                case "PEN":
                    return StatusCliente.Pendente;
            }

            return StatusCliente.Bloqueado;
        }

        /// <summary>
        /// Each of the eight StatusPedido values has its own code, so a named value round-trips
        /// through the string overload below. The empty-string fallback is reached only by an
        /// out-of-range value such as (StatusPedido)99.
        /// </summary>
        public static string ObterSiglaStatusPedido(StatusPedido status)
        {
            switch (status)
            {
                case StatusPedido.Separacao:
                    return "WMS";

                case StatusPedido.NotaFiscalEmitida:
                    return "NFS";

                case StatusPedido.PedidoFaturado:
                    return "FAT";

                case StatusPedido.EntregaEmAndamento:
                    return "ETR";

                case StatusPedido.EntregaConcluida:
                    return "ENT";

                case StatusPedido.LimiteCreditoAprovado:
                    return "MAP";

                case StatusPedido.LimiteCreditoReprovado:
                    return "MNA";

                case StatusPedido.Cancelado:
                    return "CAN";
            }

            return ""; 
        }


        /// <summary>
        /// Unrecognized codes map to Cancelado, so after conversion "XYZ" cannot be told apart from
        /// a real "CAN".
        /// </summary>
        public static StatusPedido ObterSiglaStatusPedido(string status)
        {
            switch (status)
            {
                case "WMS":
                    return StatusPedido.Separacao;

                case "NFS":
                    return StatusPedido.NotaFiscalEmitida;

                case "FAT":
                    return StatusPedido.PedidoFaturado;

                case "ETR":
                    return StatusPedido.EntregaEmAndamento;

                case "ENT":
                    return StatusPedido.EntregaConcluida;

                case "MAP":
                    return StatusPedido.LimiteCreditoAprovado;

                case "MNA":
                    return StatusPedido.LimiteCreditoReprovado;

                case "CAN":
                    return StatusPedido.Cancelado;
            }

            return StatusPedido.Cancelado;
        }

        /// <summary>
        /// Controle puts this text in the tracking point's name, next to the code from
        /// ObterSiglaStatusPedido.
        /// </summary>
        public static string ObterDescricaoStatusPedido(StatusPedido status)
        {
            switch (status)
            {
                case StatusPedido.Separacao:
                    return "Separação e embalagem";

                case StatusPedido.NotaFiscalEmitida:
                    return "Nota Fiscal emitida";

                case StatusPedido.PedidoFaturado:
                    return "Pedido faturado";

                case StatusPedido.EntregaEmAndamento:
                    return "Entrega em andamento";

                case StatusPedido.EntregaConcluida:
                    return "Entrega concluída";

                case StatusPedido.LimiteCreditoAprovado:
                    return "Limite de crédito aprovado";

                case StatusPedido.LimiteCreditoReprovado:
                    return "Limite de crédito reprovado";

                case StatusPedido.Cancelado:
                    return "Entrega cancelada";
            }

            return "";
        }

        /// <summary>
        /// Novo is the only member with no code in either customer mapping.
        /// </summary>
        public enum StatusCliente
        {
            Aprovado,
            Bloqueado,
            Pendente,
            Novo
        }

        public enum StatusPedido
        {
            Separacao,
            NotaFiscalEmitida,
            PedidoFaturado,
            EntregaEmAndamento,
            EntregaConcluida,
            LimiteCreditoAprovado,
            LimiteCreditoReprovado,
            Cancelado
        }
    }
}
