/*
 * Supplies the endpoint addresses for the SOAP client proxies through one shared settings
 * instance. The CustomerServices and StockServices constructors copy their URL from
 * Settings.Default, so a configured address takes effect when a proxy is built. Setting Url on an
 * existing proxy overrides it for that proxy only. Each property looks up its value by key in the
 * application configuration and falls back to its attribute default when no entry exists.
 */
namespace Integradora.BelviRix.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Wrapped by Synchronized so that proxies created on different threads read settings
        /// through a thread-safe instance. It is built once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every caller shares this instance, so settings are loaded once rather than once per
        /// proxy.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/StockServices")]
        public string Fenrevan_BelviRix_WebServiceEstoque_StockServices {
            get {
                // The key must match the property name exactly, because the indexer throws for a
                // name that is not a defined setting.
                return ((string)(this["Fenrevan_BelviRix_WebServiceEstoque_StockServices"]));
            }
        }
        
        /// <summary>
        /// The CustomerServices proxy constructor reads this value.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/CustomerServices")]
        public string Fenrevan_BelviRix_WebServiceCliente_CustomerServices {
            get {
                // The same key-matching rule applies here and in every getter below.
                return ((string)(this["Fenrevan_BelviRix_WebServiceCliente_CustomerServices"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/VoucherServices")]
        public string Fenrevan_BelviRix_WebServiceLimite_VoucherServices {
            get {
                return ((string)(this["Fenrevan_BelviRix_WebServiceLimite_VoucherServices"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/PriceService")]
        public string Fenrevan_BelviRix_WebServicePreco_PriceService {
            get {
                return ((string)(this["Fenrevan_BelviRix_WebServicePreco_PriceService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/TrackingServicesMediator_ep")]
        public string Fenrevan_BelviRix_WebServicePedido_TrackingServicesMediator_ep {
            get {
                return ((string)(this["Fenrevan_BelviRix_WebServicePedido_TrackingServicesMediator_ep"]));
            }
        }
    }
}
