namespace CytaRa.ChronopostServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/", Name="WSExpedicao2")]
    public partial class WSExpedicao2 : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemMoradaNomeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemMoradaLinha1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemMoradaLinha2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemMoradaCodigoPostalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemMoradaLocalidadeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemMoradaPaisField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemTelefoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemTelemovelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemFaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemContactoNomeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemContactoTelefoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemContactoTelemovelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemContactoEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TipoDestinoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoLojaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoMoradaNomeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoMoradaLinha1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoMoradaLinha2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoMoradaCodigoPostalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoMoradaLocalidadeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoMoradaPaisField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoTelefoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoTelemovelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoFaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoContactoNomeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoContactoTelefoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoContactoTelemovelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoContactoEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoLojaAlternativaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoLojaAlternativaNomeReceptorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoLojaAlternativaEmailReceptorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinoLojaAlternativaTelemovelReceptorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigemLojaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObservacoesLinha1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObservacoesLinha2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PesoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValorCODField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExpedicaoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EnviarEtiquetasEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumeroVolumesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PredictField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QRCodeEmailField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string OrigemLojaId {
            get {
                return this.OrigemLojaIdField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigemLojaIdField, value) != true)) {
                    this.OrigemLojaIdField = value;
                    this.RaisePropertyChanged("OrigemLojaId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
        public string NumeroVolumes {
            get {
                return this.NumeroVolumesField;
            }
            set {
                if ((object.ReferenceEquals(this.NumeroVolumesField, value) != true)) {
                    this.NumeroVolumesField = value;
                    this.RaisePropertyChanged("NumeroVolumes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public string Predict {
            get {
                return this.PredictField;
            }
            set {
                if ((object.ReferenceEquals(this.PredictField, value) != true)) {
                    this.PredictField = value;
                    this.RaisePropertyChanged("Predict");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=45)]
        public string QRCodeEmail {
            get {
                return this.QRCodeEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.QRCodeEmailField, value) != true)) {
                    this.QRCodeEmailField = value;
                    this.RaisePropertyChanged("QRCodeEmail");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
