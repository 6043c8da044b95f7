namespace MobileService.Interface.Check {
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="Check", Namespace="http://schemas.datacontract.org/2004/07/MobileService.Interface.Check")]
        public class Check : object, System.ICloneable
        {
                private string AdditionalInfoField;

                private int BasedOnListItemSevIdField;

                private System.Nullable<bool> BooleanValueField;

                private int CheckListIdField;

                private string CheckListNameField;

                private int CheckStatusField;

                private bool CheckedField;

                private string DescriptionField;

                private System.Nullable<System.DateTime> EndIntervalField;

                private byte[] FotoField;

                private int FotoDocumentIdField;

                private bool FotoIngevoegdField;

                private int IdField;

                private bool IsActiveField;

                private bool IsCoupledField;

                private bool IsOneTimeField;

                private int ListItemIdField;

                private int LocationIdField;

                private string MelderNaamField;

                private bool OverwriteField;

                private int PersoonIdField;

                private int SamenGesteldeCheckListIdField;

                private short SequenceNumberField;

                private int UolBasedOnListItemSevIdField;

                private System.Nullable<bool> UolBooleanValueField;

                private bool UolCheckedField;

                private bool UolCollisionField;

                private string UolDescriptionField;

                private int UolPersoonIdField;

                private string UolXcommentField;

                private bool UpdatedOfflineField;

                private int VersionField;

                private string WebshopUrlField;

                private string XcommentField;

                public object Clone(){
                    return MemberwiseClone();
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public string AdditionalInfo {
                        get {
                                return this.AdditionalInfoField;
                        }
                        set {
                                this.AdditionalInfoField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public int BasedOnListItemSevId {
                        get {
                                return this.BasedOnListItemSevIdField;
                        }
                        set {
                                this.BasedOnListItemSevIdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public System.Nullable<bool> BooleanValue {
                        get {
                                return this.BooleanValueField;
                        }
                        set {
                                this.BooleanValueField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public int CheckListId {
                        get {
                                return this.CheckListIdField;
                        }
                        set {
                                this.CheckListIdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public string CheckListName {
                        get {
                                return this.CheckListNameField;
                        }
                        set {
                                this.CheckListNameField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public int CheckStatus {
                        get {
                                return this.CheckStatusField;
                        }
                        set {
                                this.CheckStatusField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public bool Checked {
                        get {
                                return this.CheckedField;
                        }
                        set {
                                this.CheckedField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public string Description {
                        get {
                                return this.DescriptionField;
                        }
                        set {
                                this.DescriptionField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public System.Nullable<System.DateTime> EndInterval {
                        get {
                                return this.EndIntervalField;
                        }
                        set {
                                this.EndIntervalField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public byte[] Foto {
                        get {
                                return this.FotoField;
                        }
                        set {
                                this.FotoField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public int FotoDocumentId {
                        get {
                                return this.FotoDocumentIdField;
                        }
                        set {
                                this.FotoDocumentIdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public bool FotoIngevoegd {
                        get {
                                return this.FotoIngevoegdField;
                        }
                        set {
                                this.FotoIngevoegdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public int Id {
                        get {
                                return this.IdField;
                        }
                        set {
                                this.IdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public bool IsActive {
                        get {
                                return this.IsActiveField;
                        }
                        set {
                                this.IsActiveField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public bool IsCoupled {
                        get {
                                return this.IsCoupledField;
                        }
                        set {
                                this.IsCoupledField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public bool IsOneTime {
                        get {
                                return this.IsOneTimeField;
                        }
                        set {
                                this.IsOneTimeField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public int ListItemId {
                        get {
                                return this.ListItemIdField;
                        }
                        set {
                                this.ListItemIdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public int LocationId {
                        get {
                                return this.LocationIdField;
                        }
                        set {
                                this.LocationIdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public string MelderNaam {
                        get {
                                return this.MelderNaamField;
                        }
                        set {
                                this.MelderNaamField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public bool Overwrite {
                        get {
                                return this.OverwriteField;
                        }
                        set {
                                this.OverwriteField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public int PersoonId {
                        get {
                                return this.PersoonIdField;
                        }
                        set {
                                this.PersoonIdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public int SamenGesteldeCheckListId {
                        get {
                                return this.SamenGesteldeCheckListIdField;
                        }
                        set {
                                this.SamenGesteldeCheckListIdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public short SequenceNumber {
                        get {
                                return this.SequenceNumberField;
                        }
                        set {
                                this.SequenceNumberField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public int UolBasedOnListItemSevId {
                        get {
                                return this.UolBasedOnListItemSevIdField;
                        }
                        set {
                                this.UolBasedOnListItemSevIdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public System.Nullable<bool> UolBooleanValue {
                        get {
                                return this.UolBooleanValueField;
                        }
                        set {
                                this.UolBooleanValueField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public bool UolChecked {
                        get {
                                return this.UolCheckedField;
                        }
                        set {
                                this.UolCheckedField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public bool UolCollision {
                        get {
                                return this.UolCollisionField;
                        }
                        set {
                                this.UolCollisionField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public string UolDescription {
                        get {
                                return this.UolDescriptionField;
                        }
                        set {
                                this.UolDescriptionField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public int UolPersoonId {
                        get {
                                return this.UolPersoonIdField;
                        }
                        set {
                                this.UolPersoonIdField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public string UolXcomment {
                        get {
                                return this.UolXcommentField;
                        }
                        set {
                                this.UolXcommentField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public bool UpdatedOffline {
                        get {
                                return this.UpdatedOfflineField;
                        }
                        set {
                                this.UpdatedOfflineField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute()]
                public int Version {
                        get {
                                return this.VersionField;
                        }
                        set {
                                this.VersionField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public string WebshopUrl {
                        get {
                                return this.WebshopUrlField;
                        }
                        set {
                                this.WebshopUrlField = value;
                        }
                }

                [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
                public string Xcomment {
                        get {
                                return this.XcommentField;
                        }
                        set {
                                this.XcommentField = value;
                        }
                }
        }
}
