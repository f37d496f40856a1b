using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace CytaRa.ChronopostServiceReference {
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="WSExpedicao", Namespace="http://tempuri.org/")]
    public class WSExpedicao : object, IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerialized()]
        private ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private string ContaField;
        
        [OptionalFieldAttribute()]
        private string OrigemMoradaNomeField;
        
        [OptionalFieldAttribute()]
        private string OrigemMoradaLinha1Field;
        
        [OptionalFieldAttribute()]
        private string OrigemMoradaLinha2Field;
        
        [OptionalFieldAttribute()]
        private string OrigemMoradaCodigoPostalField;
        
        [OptionalFieldAttribute()]
        private string OrigemMoradaLocalidadeField;
        
        [OptionalFieldAttribute()]
        private string OrigemMoradaPaisField;
        
        [OptionalFieldAttribute()]
        private string OrigemTelefoneField;
        
        [OptionalFieldAttribute()]
        private string OrigemTelemovelField;
        
        [OptionalFieldAttribute()]
        private string OrigemFaxField;
        
        [OptionalFieldAttribute()]
        private string OrigemEmailField;
        
        [OptionalFieldAttribute()]
        private string OrigemContactoNomeField;
        
        [OptionalFieldAttribute()]
        private string OrigemContactoTelefoneField;
        
        [OptionalFieldAttribute()]
        private string OrigemContactoTelemovelField;
        
        [OptionalFieldAttribute()]
        private string OrigemContactoEmailField;
        
        [OptionalFieldAttribute()]
        private string TipoDestinoField;
        
        [OptionalFieldAttribute()]
        private string DestinoLojaIdField;
        
        [OptionalFieldAttribute()]
        private string DestinoMoradaNomeField;
        
        [OptionalFieldAttribute()]
        private string DestinoMoradaLinha1Field;
        
        [OptionalFieldAttribute()]
        private string DestinoMoradaLinha2Field;
        
        [OptionalFieldAttribute()]
        private string DestinoMoradaCodigoPostalField;
        
        [OptionalFieldAttribute()]
        private string DestinoMoradaLocalidadeField;
        
        [OptionalFieldAttribute()]
        private string DestinoMoradaPaisField;
        
        [OptionalFieldAttribute()]
        private string DestinoTelefoneField;
        
        [OptionalFieldAttribute()]
        private string DestinoTelemovelField;
        
        [OptionalFieldAttribute()]
        private string DestinoFaxField;
        
        [OptionalFieldAttribute()]
        private string DestinoEmailField;
        
        [OptionalFieldAttribute()]
        private string DestinoContactoNomeField;
        
        [OptionalFieldAttribute()]
        private string DestinoContactoTelefoneField;
        
        [OptionalFieldAttribute()]
        private string DestinoContactoTelemovelField;
        
        [OptionalFieldAttribute()]
        private string DestinoContactoEmailField;
        
        [OptionalFieldAttribute()]
        private string DestinoLojaAlternativaIdField;
        
        [OptionalFieldAttribute()]
        private string DestinoLojaAlternativaNomeReceptorField;
        
        [OptionalFieldAttribute()]
        private string DestinoLojaAlternativaEmailReceptorField;
        
        [OptionalFieldAttribute()]
        private string DestinoLojaAlternativaTelemovelReceptorField;
        
        [OptionalFieldAttribute()]
        private string ObservacoesLinha1Field;
        
        [OptionalFieldAttribute()]
        private string ObservacoesLinha2Field;
        
        [OptionalFieldAttribute()]
        private string PesoField;
        
        [OptionalFieldAttribute()]
        private string ReferenciaField;
        
        [OptionalFieldAttribute()]
        private string ValorCODField;
        
        [OptionalFieldAttribute()]
        private string DataExpedicaoField;
        
        [OptionalFieldAttribute()]
        private string EnviarEtiquetasEmailField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        public WSExpedicao() {
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Conta {
            get {
                return this.ContaField;
            }
            set {
                if ((object.ReferenceEquals(this.ContaField, value) != true)) {
                    this.ContaField = value;
                    this.RaisePropertyChanged("Conta");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string OrigemMoradaNome {
            get {
                return this.OrigemMoradaNomeField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemMoradaNomeField, value) != true)) {
                    this.OrigemMoradaNomeField = value;
                    this.RaisePropertyChanged("OrigemMoradaNome");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string OrigemMoradaLinha1 {
            get {
                return this.OrigemMoradaLinha1Field;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemMoradaLinha1Field, value) != true)) {
                    this.OrigemMoradaLinha1Field = value;
                    this.RaisePropertyChanged("OrigemMoradaLinha1");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string OrigemMoradaLinha2 {
            get {
                return this.OrigemMoradaLinha2Field;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemMoradaLinha2Field, value) != true)) {
                    this.OrigemMoradaLinha2Field = value;
                    this.RaisePropertyChanged("OrigemMoradaLinha2");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string OrigemMoradaCodigoPostal {
            get {
                return this.OrigemMoradaCodigoPostalField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemMoradaCodigoPostalField, value) != true)) {
                    this.OrigemMoradaCodigoPostalField = value;
                    this.RaisePropertyChanged("OrigemMoradaCodigoPostal");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string OrigemMoradaLocalidade {
            get {
                return this.OrigemMoradaLocalidadeField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemMoradaLocalidadeField, value) != true)) {
                    this.OrigemMoradaLocalidadeField = value;
                    this.RaisePropertyChanged("OrigemMoradaLocalidade");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string OrigemMoradaPais {
            get {
                return this.OrigemMoradaPaisField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemMoradaPaisField, value) != true)) {
                    this.OrigemMoradaPaisField = value;
                    this.RaisePropertyChanged("OrigemMoradaPais");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string OrigemTelefone {
            get {
                return this.OrigemTelefoneField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemTelefoneField, value) != true)) {
                    this.OrigemTelefoneField = value;
                    this.RaisePropertyChanged("OrigemTelefone");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string OrigemTelemovel {
            get {
                return this.OrigemTelemovelField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemTelemovelField, value) != true)) {
                    this.OrigemTelemovelField = value;
                    this.RaisePropertyChanged("OrigemTelemovel");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string OrigemFax {
            get {
                return this.OrigemFaxField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemFaxField, value) != true)) {
                    this.OrigemFaxField = value;
                    this.RaisePropertyChanged("OrigemFax");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string OrigemEmail {
            get {
                return this.OrigemEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemEmailField, value) != true)) {
                    this.OrigemEmailField = value;
                    this.RaisePropertyChanged("OrigemEmail");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string OrigemContactoNome {
            get {
                return this.OrigemContactoNomeField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemContactoNomeField, value) != true)) {
                    this.OrigemContactoNomeField = value;
                    this.RaisePropertyChanged("OrigemContactoNome");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string OrigemContactoTelefone {
            get {
                return this.OrigemContactoTelefoneField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemContactoTelefoneField, value) != true)) {
                    this.OrigemContactoTelefoneField = value;
                    this.RaisePropertyChanged("OrigemContactoTelefone");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string OrigemContactoTelemovel {
            get {
                return this.OrigemContactoTelemovelField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemContactoTelemovelField, value) != true)) {
                    this.OrigemContactoTelemovelField = value;
                    this.RaisePropertyChanged("OrigemContactoTelemovel");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string OrigemContactoEmail {
            get {
                return this.OrigemContactoEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemContactoEmailField, value) != true)) {
                    this.OrigemContactoEmailField = value;
                    this.RaisePropertyChanged("OrigemContactoEmail");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string TipoDestino {
            get {
                return this.TipoDestinoField;
            }
            set {
                if ((object.ReferenceEquals(this.TipoDestinoField, value) != true)) {
                    this.TipoDestinoField = value;
                    this.RaisePropertyChanged("TipoDestino");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string DestinoLojaId {
            get {
                return this.DestinoLojaIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoLojaIdField, value) != true)) {
                    this.DestinoLojaIdField = value;
                    this.RaisePropertyChanged("DestinoLojaId");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string DestinoMoradaNome {
            get {
                return this.DestinoMoradaNomeField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoMoradaNomeField, value) != true)) {
                    this.DestinoMoradaNomeField = value;
                    this.RaisePropertyChanged("DestinoMoradaNome");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string DestinoMoradaLinha1 {
            get {
                return this.DestinoMoradaLinha1Field;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoMoradaLinha1Field, value) != true)) {
                    this.DestinoMoradaLinha1Field = value;
                    this.RaisePropertyChanged("DestinoMoradaLinha1");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string DestinoMoradaLinha2 {
            get {
                return this.DestinoMoradaLinha2Field;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoMoradaLinha2Field, value) != true)) {
                    this.DestinoMoradaLinha2Field = value;
                    this.RaisePropertyChanged("DestinoMoradaLinha2");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string DestinoMoradaCodigoPostal {
            get {
                return this.DestinoMoradaCodigoPostalField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoMoradaCodigoPostalField, value) != true)) {
                    this.DestinoMoradaCodigoPostalField = value;
                    this.RaisePropertyChanged("DestinoMoradaCodigoPostal");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string DestinoMoradaLocalidade {
            get {
                return this.DestinoMoradaLocalidadeField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoMoradaLocalidadeField, value) != true)) {
                    this.DestinoMoradaLocalidadeField = value;
                    this.RaisePropertyChanged("DestinoMoradaLocalidade");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string DestinoMoradaPais {
            get {
                return this.DestinoMoradaPaisField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoMoradaPaisField, value) != true)) {
                    this.DestinoMoradaPaisField = value;
                    this.RaisePropertyChanged("DestinoMoradaPais");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string DestinoTelefone {
            get {
                return this.DestinoTelefoneField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoTelefoneField, value) != true)) {
                    this.DestinoTelefoneField = value;
                    this.RaisePropertyChanged("DestinoTelefone");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string DestinoTelemovel {
            get {
                return this.DestinoTelemovelField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoTelemovelField, value) != true)) {
                    this.DestinoTelemovelField = value;
                    this.RaisePropertyChanged("DestinoTelemovel");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string DestinoFax {
            get {
                return this.DestinoFaxField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoFaxField, value) != true)) {
                    this.DestinoFaxField = value;
                    this.RaisePropertyChanged("DestinoFax");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string DestinoEmail {
            get {
                return this.DestinoEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoEmailField, value) != true)) {
                    this.DestinoEmailField = value;
                    this.RaisePropertyChanged("DestinoEmail");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string DestinoContactoNome {
            get {
                return this.DestinoContactoNomeField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoContactoNomeField, value) != true)) {
                    this.DestinoContactoNomeField = value;
                    this.RaisePropertyChanged("DestinoContactoNome");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string DestinoContactoTelefone {
            get {
                return this.DestinoContactoTelefoneField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoContactoTelefoneField, value) != true)) {
                    this.DestinoContactoTelefoneField = value;
                    this.RaisePropertyChanged("DestinoContactoTelefone");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string DestinoContactoTelemovel {
            get {
                return this.DestinoContactoTelemovelField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoContactoTelemovelField, value) != true)) {
                    this.DestinoContactoTelemovelField = value;
                    this.RaisePropertyChanged("DestinoContactoTelemovel");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string DestinoContactoEmail {
            get {
                return this.DestinoContactoEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoContactoEmailField, value) != true)) {
                    this.DestinoContactoEmailField = value;
                    this.RaisePropertyChanged("DestinoContactoEmail");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string DestinoLojaAlternativaId {
            get {
                return this.DestinoLojaAlternativaIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoLojaAlternativaIdField, value) != true)) {
                    this.DestinoLojaAlternativaIdField = value;
                    this.RaisePropertyChanged("DestinoLojaAlternativaId");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string DestinoLojaAlternativaNomeReceptor {
            get {
                return this.DestinoLojaAlternativaNomeReceptorField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoLojaAlternativaNomeReceptorField, value) != true)) {
                    this.DestinoLojaAlternativaNomeReceptorField = value;
                    this.RaisePropertyChanged("DestinoLojaAlternativaNomeReceptor");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string DestinoLojaAlternativaEmailReceptor {
            get {
                return this.DestinoLojaAlternativaEmailReceptorField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoLojaAlternativaEmailReceptorField, value) != true)) {
                    this.DestinoLojaAlternativaEmailReceptorField = value;
                    this.RaisePropertyChanged("DestinoLojaAlternativaEmailReceptor");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string DestinoLojaAlternativaTelemovelReceptor {
            get {
                return this.DestinoLojaAlternativaTelemovelReceptorField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinoLojaAlternativaTelemovelReceptorField, value) != true)) {
                    this.DestinoLojaAlternativaTelemovelReceptorField = value;
                    this.RaisePropertyChanged("DestinoLojaAlternativaTelemovelReceptor");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string ObservacoesLinha1 {
            get {
                return this.ObservacoesLinha1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ObservacoesLinha1Field, value) != true)) {
                    this.ObservacoesLinha1Field = value;
                    this.RaisePropertyChanged("ObservacoesLinha1");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string ObservacoesLinha2 {
            get {
                return this.ObservacoesLinha2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ObservacoesLinha2Field, value) != true)) {
                    this.ObservacoesLinha2Field = value;
                    this.RaisePropertyChanged("ObservacoesLinha2");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public string Peso {
            get {
                return this.PesoField;
            }
            set {
                if ((object.ReferenceEquals(this.PesoField, value) != true)) {
                    this.PesoField = value;
                    this.RaisePropertyChanged("Peso");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=38)]
        public string Referencia {
            get {
                return this.ReferenciaField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenciaField, value) != true)) {
                    this.ReferenciaField = value;
                    this.RaisePropertyChanged("Referencia");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=39)]
        public string ValorCOD {
            get {
                return this.ValorCODField;
            }
            set {
                if ((object.ReferenceEquals(this.ValorCODField, value) != true)) {
                    this.ValorCODField = value;
                    this.RaisePropertyChanged("ValorCOD");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string DataExpedicao {
            get {
                return this.DataExpedicaoField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExpedicaoField, value) != true)) {
                    this.DataExpedicaoField = value;
                    this.RaisePropertyChanged("DataExpedicao");
                }
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string EnviarEtiquetasEmail {
            get {
                return this.EnviarEtiquetasEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EnviarEtiquetasEmailField, value) != true)) {
                    this.EnviarEtiquetasEmailField = value;
                    this.RaisePropertyChanged("EnviarEtiquetasEmail");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler original;
                do {
                    original = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler combined =
                        ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(original, value)));
                    propertyChanged =
                        System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, combined, original);
                }
                while (((object)propertyChanged != (object)original));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler original;
                do {
                    original = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler removed =
                        ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(original, value)));
                    propertyChanged =
                        System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, removed, original);
                }
                while (((object)propertyChanged != (object)original));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
