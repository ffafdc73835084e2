namespace FridgeLog {
    /// <summary>
    ///   Classe di risorse fortemente tipizzate per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FridgeLog.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string strAbsMax {
            get {
                return ResourceManager.GetString("strAbsMax", resourceCulture);
            }
        }
        
        internal static string strAbsMaxNotValid {
            get {
                return ResourceManager.GetString("strAbsMaxNotValid", resourceCulture);
            }
        }
        
        internal static string strAbsMin {
            get {
                return ResourceManager.GetString("strAbsMin", resourceCulture);
            }
        }
        
        internal static string strAbsMinNotValid {
            get {
                return ResourceManager.GetString("strAbsMinNotValid", resourceCulture);
            }
        }
        
        internal static string strAccessCodeNotValid {
            get {
                return ResourceManager.GetString("strAccessCodeNotValid", resourceCulture);
            }
        }
        
        internal static string strActivationEnergy {
            get {
                return ResourceManager.GetString("strActivationEnergy", resourceCulture);
            }
        }
        
        internal static string strActivationEnergyNotValid {
            get {
                return ResourceManager.GetString("strActivationEnergyNotValid", resourceCulture);
            }
        }
        
        internal static string strAdministrator {
            get {
                return ResourceManager.GetString("strAdministrator", resourceCulture);
            }
        }
        
        internal static string strAdvanced {
            get {
                return ResourceManager.GetString("strAdvanced", resourceCulture);
            }
        }
        
        internal static string strAlarmAboveAbsMin {
            get {
                return ResourceManager.GetString("strAlarmAboveAbsMin", resourceCulture);
            }
        }
        
        internal static string strAlarmCheck {
            get {
                return ResourceManager.GetString("strAlarmCheck", resourceCulture);
            }
        }
        
        internal static string strAlarmMKT {
            get {
                return ResourceManager.GetString("strAlarmMKT", resourceCulture);
            }
        }
        
        internal static string strAlarmNC {
            get {
                return ResourceManager.GetString("strAlarmNC", resourceCulture);
            }
        }
        
        internal static string strAlarmNoData {
            get {
                return ResourceManager.GetString("strAlarmNoData", resourceCulture);
            }
        }
        
        internal static string strAlarmNoDataInTime {
            get {
                return ResourceManager.GetString("strAlarmNoDataInTime", resourceCulture);
            }
        }
        
        internal static string strAlarmNoProfile {
            get {
                return ResourceManager.GetString("strAlarmNoProfile", resourceCulture);
            }
        }
        
        internal static string strAlarmOutRange {
            get {
                return ResourceManager.GetString("strAlarmOutRange", resourceCulture);
            }
        }
        
        internal static string strAlarmOverAbsMax {
            get {
                return ResourceManager.GetString("strAlarmOverAbsMax", resourceCulture);
            }
        }
        
        internal static string strAverage {
            get {
                return ResourceManager.GetString("strAverage", resourceCulture);
            }
        }
        
        internal static string strBackupExecuted {
            get {
                return ResourceManager.GetString("strBackupExecuted", resourceCulture);
            }
        }
        
        internal static string strBackupRequest {
            get {
                return ResourceManager.GetString("strBackupRequest", resourceCulture);
            }
        }
        
        internal static string strBranchDuplicated {
            get {
                return ResourceManager.GetString("strBranchDuplicated", resourceCulture);
            }
        }
        
        internal static string strBranchNameNotValid {
            get {
                return ResourceManager.GetString("strBranchNameNotValid", resourceCulture);
            }
        }
        
        internal static string strBranchSelect {
            get {
                return ResourceManager.GetString("strBranchSelect", resourceCulture);
            }
        }
        
        internal static string strCanNotDeleteCurrentUser {
            get {
                return ResourceManager.GetString("strCanNotDeleteCurrentUser", resourceCulture);
            }
        }
        
        internal static string strClosed {
            get {
                return ResourceManager.GetString("strClosed", resourceCulture);
            }
        }
        
        internal static string strClosedNC {
            get {
                return ResourceManager.GetString("strClosedNC", resourceCulture);
            }
        }
        
        internal static string strCorrectionVoid {
            get {
                return ResourceManager.GetString("strCorrectionVoid", resourceCulture);
            }
        }
        
        internal static string strDateTime {
            get {
                return ResourceManager.GetString("strDateTime", resourceCulture);
            }
        }
        
        internal static string strDateTimeSet {
            get {
                return ResourceManager.GetString("strDateTimeSet", resourceCulture);
            }
        }
        
        internal static string strDeleteBranch {
            get {
                return ResourceManager.GetString("strDeleteBranch", resourceCulture);
            }
        }
        
        internal static string strDeleted {
            get {
                return ResourceManager.GetString("strDeleted", resourceCulture);
            }
        }
        
        internal static string strDeleteDataBefore {
            get {
                return ResourceManager.GetString("strDeleteDataBefore", resourceCulture);
            }
        }
        
        internal static string strDeleteFridge {
            get {
                return ResourceManager.GetString("strDeleteFridge", resourceCulture);
            }
        }
        
        internal static string strDeleteProfile {
            get {
                return ResourceManager.GetString("strDeleteProfile", resourceCulture);
            }
        }
        
        internal static string strDeleteUser {
            get {
                return ResourceManager.GetString("strDeleteUser", resourceCulture);
            }
        }
        
        internal static string strDepart {
            get {
                return ResourceManager.GetString("strDepart", resourceCulture);
            }
        }
        
        internal static string strDescription {
            get {
                return ResourceManager.GetString("strDescription", resourceCulture);
            }
        }
        
        internal static string strDuplicatedFridge {
            get {
                return ResourceManager.GetString("strDuplicatedFridge", resourceCulture);
            }
        }
        
        internal static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }
        
        internal static string strExit {
            get {
                return ResourceManager.GetString("strExit", resourceCulture);
            }
        }
        
        internal static string strExpiry {
            get {
                return ResourceManager.GetString("strExpiry", resourceCulture);
            }
        }
        
        internal static string strFix {
            get {
                return ResourceManager.GetString("strFix", resourceCulture);
            }
        }
        
        internal static string strFLBranchCheck {
            get {
                return ResourceManager.GetString("strFLBranchCheck", resourceCulture);
            }
        }
        
        internal static string strFLBranchLoad {
            get {
                return ResourceManager.GetString("strFLBranchLoad", resourceCulture);
            }
        }
        
        internal static string strFLCheckUpdate {
            get {
                return ResourceManager.GetString("strFLCheckUpdate", resourceCulture);
            }
        }
        
        internal static string strFLDLLoad {
            get {
                return ResourceManager.GetString("strFLDLLoad", resourceCulture);
            }
        }
        
        internal static string strFLLoadData {
            get {
                return ResourceManager.GetString("strFLLoadData", resourceCulture);
            }
        }
        
        internal static string strFLLoadSetup {
            get {
                return ResourceManager.GetString("strFLLoadSetup", resourceCulture);
            }
        }
        
        internal static string strFLProfileLoad {
            get {
                return ResourceManager.GetString("strFLProfileLoad", resourceCulture);
            }
        }
        
        internal static string strFLSecurityCheck {
            get {
                return ResourceManager.GetString("strFLSecurityCheck", resourceCulture);
            }
        }
        
        internal static string strFLStart {
            get {
                return ResourceManager.GetString("strFLStart", resourceCulture);
            }
        }
        
        internal static string strFLUserLoad {
            get {
                return ResourceManager.GetString("strFLUserLoad", resourceCulture);
            }
        }
        
        internal static string strFLViewSetup {
            get {
                return ResourceManager.GetString("strFLViewSetup", resourceCulture);
            }
        }
        
        internal static string strFridgeNameNotValid {
            get {
                return ResourceManager.GetString("strFridgeNameNotValid", resourceCulture);
            }
        }
        
        internal static string strFridgeSelect {
            get {
                return ResourceManager.GetString("strFridgeSelect", resourceCulture);
            }
        }
        
        internal static string strFrom {
            get {
                return ResourceManager.GetString("strFrom", resourceCulture);
            }
        }
        
        internal static string strFromDate {
            get {
                return ResourceManager.GetString("strFromDate", resourceCulture);
            }
        }
        
        internal static string strHAlarmAboveAbsMin {
            get {
                return ResourceManager.GetString("strHAlarmAboveAbsMin", resourceCulture);
            }
        }
        
        internal static string strHAlarmOutRange {
            get {
                return ResourceManager.GetString("strHAlarmOutRange", resourceCulture);
            }
        }
        
        internal static string strHAlarmOverAbsMax {
            get {
                return ResourceManager.GetString("strHAlarmOverAbsMax", resourceCulture);
            }
        }
        
        internal static string strHAverage {
            get {
                return ResourceManager.GetString("strHAverage", resourceCulture);
            }
        }
        
        internal static string strHelp {
            get {
                return ResourceManager.GetString("strHelp", resourceCulture);
            }
        }
        
        internal static string strHMax {
            get {
                return ResourceManager.GetString("strHMax", resourceCulture);
            }
        }
        
        internal static string strHMin {
            get {
                return ResourceManager.GetString("strHMin", resourceCulture);
            }
        }
        
        internal static string strHPMax {
            get {
                return ResourceManager.GetString("strHPMax", resourceCulture);
            }
        }
        
        internal static string strHPMin {
            get {
                return ResourceManager.GetString("strHPMin", resourceCulture);
            }
        }
        
        internal static string strHumidity {
            get {
                return ResourceManager.GetString("strHumidity", resourceCulture);
            }
        }
        
        internal static string strInfo {
            get {
                return ResourceManager.GetString("strInfo", resourceCulture);
            }
        }
        
        internal static string strInvalidDestination {
            get {
                return ResourceManager.GetString("strInvalidDestination", resourceCulture);
            }
        }
        
        internal static string strInvalidSource {
            get {
                return ResourceManager.GetString("strInvalidSource", resourceCulture);
            }
        }
        
        internal static string strLogin {
            get {
                return ResourceManager.GetString("strLogin", resourceCulture);
            }
        }
        
        internal static string strLoginCodeNotValid {
            get {
                return ResourceManager.GetString("strLoginCodeNotValid", resourceCulture);
            }
        }
        
        internal static string strMaxNotValid {
            get {
                return ResourceManager.GetString("strMaxNotValid", resourceCulture);
            }
        }
        
        internal static string strMaxOverAbsMax {
            get {
                return ResourceManager.GetString("strMaxOverAbsMax", resourceCulture);
            }
        }
        
        internal static string strMinAboveAbsMax {
            get {
                return ResourceManager.GetString("strMinAboveAbsMax", resourceCulture);
            }
        }
        
        internal static string strMinNotValid {
            get {
                return ResourceManager.GetString("strMinNotValid", resourceCulture);
            }
        }
        
        internal static string strMinOverMax {
            get {
                return ResourceManager.GetString("strMinOverMax", resourceCulture);
            }
        }
        
        internal static string strNoAcrobat {
            get {
                return ResourceManager.GetString("strNoAcrobat", resourceCulture);
            }
        }
        
        internal static string strNoNetworkPath {
            get {
                return ResourceManager.GetString("strNoNetworkPath", resourceCulture);
            }
        }
        
        internal static string strNoPrinter {
            get {
                return ResourceManager.GetString("strNoPrinter", resourceCulture);
            }
        }
        
        internal static string strNoProfiles {
            get {
                return ResourceManager.GetString("strNoProfiles", resourceCulture);
            }
        }
        
        internal static string strNotValid {
            get {
                return ResourceManager.GetString("strNotValid", resourceCulture);
            }
        }
        
        internal static string strOpenNC {
            get {
                return ResourceManager.GetString("strOpenNC", resourceCulture);
            }
        }
        
        internal static string strPActivationEnergy {
            get {
                return ResourceManager.GetString("strPActivationEnergy", resourceCulture);
            }
        }
        
        internal static string strPage {
            get {
                return ResourceManager.GetString("strPage", resourceCulture);
            }
        }
        
        internal static string strPCDescrRequested {
            get {
                return ResourceManager.GetString("strPCDescrRequested", resourceCulture);
            }
        }
        
        internal static string strPCEvery {
            get {
                return ResourceManager.GetString("strPCEvery", resourceCulture);
            }
        }
        
        internal static string strPCFriday {
            get {
                return ResourceManager.GetString("strPCFriday", resourceCulture);
            }
        }
        
        internal static string strPCFrom {
            get {
                return ResourceManager.GetString("strPCFrom", resourceCulture);
            }
        }
        
        internal static string strPCMonday {
            get {
                return ResourceManager.GetString("strPCMonday", resourceCulture);
            }
        }
        
        internal static string strPCSaturday {
            get {
                return ResourceManager.GetString("strPCSaturday", resourceCulture);
            }
        }
        
        internal static string strPCStartDateError {
            get {
                return ResourceManager.GetString("strPCStartDateError", resourceCulture);
            }
        }
        
        internal static string strPCStartError {
            get {
                return ResourceManager.GetString("strPCStartError", resourceCulture);
            }
        }
        
        internal static string strPCStartTimeError {
            get {
                return ResourceManager.GetString("strPCStartTimeError", resourceCulture);
            }
        }
        
        internal static string strPCSunday {
            get {
                return ResourceManager.GetString("strPCSunday", resourceCulture);
            }
        }
        
        internal static string strPCThursday {
            get {
                return ResourceManager.GetString("strPCThursday", resourceCulture);
            }
        }
        
        internal static string strPCTo {
            get {
                return ResourceManager.GetString("strPCTo", resourceCulture);
            }
        }
        
        internal static string strPCTuesday {
            get {
                return ResourceManager.GetString("strPCTuesday", resourceCulture);
            }
        }
        
        internal static string strPCWednesday {
            get {
                return ResourceManager.GetString("strPCWednesday", resourceCulture);
            }
        }
        
        internal static string strPrinted {
            get {
                return ResourceManager.GetString("strPrinted", resourceCulture);
            }
        }
        
        internal static string strProfile {
            get {
                return ResourceManager.GetString("strProfile", resourceCulture);
            }
        }
        
        internal static string strProfileDuplicated {
            get {
                return ResourceManager.GetString("strProfileDuplicated", resourceCulture);
            }
        }
        
        internal static string strProfileEditWarning {
            get {
                return ResourceManager.GetString("strProfileEditWarning", resourceCulture);
            }
        }
        
        internal static string strProfileMod {
            get {
                return ResourceManager.GetString("strProfileMod", resourceCulture);
            }
        }
        
        internal static string strProfileNameNotValid {
            get {
                return ResourceManager.GetString("strProfileNameNotValid", resourceCulture);
            }
        }
        
        internal static string strProfileNew {
            get {
                return ResourceManager.GetString("strProfileNew", resourceCulture);
            }
        }
        
        internal static string strProfileSelect {
            get {
                return ResourceManager.GetString("strProfileSelect", resourceCulture);
            }
        }
        
        internal static string strProfileSet {
            get {
                return ResourceManager.GetString("strProfileSet", resourceCulture);
            }
        }
        
        internal static string strRateNotValid {
            get {
                return ResourceManager.GetString("strRateNotValid", resourceCulture);
            }
        }
        
        internal static string strReadings {
            get {
                return ResourceManager.GetString("strReadings", resourceCulture);
            }
        }
        
        internal static string strReference {
            get {
                return ResourceManager.GetString("strReference", resourceCulture);
            }
        }
        
        internal static string strReportTitle {
            get {
                return ResourceManager.GetString("strReportTitle", resourceCulture);
            }
        }
        
        internal static string strRequest {
            get {
                return ResourceManager.GetString("strRequest", resourceCulture);
            }
        }
        
        internal static string strRestoreExecuted {
            get {
                return ResourceManager.GetString("strRestoreExecuted", resourceCulture);
            }
        }
        
        internal static string strRestoreMessage {
            get {
                return ResourceManager.GetString("strRestoreMessage", resourceCulture);
            }
        }
        
        internal static string strSecurityDongleNotFound {
            get {
                return ResourceManager.GetString("strSecurityDongleNotFound", resourceCulture);
            }
        }
        
        internal static string strSecurityLevelLow {
            get {
                return ResourceManager.GetString("strSecurityLevelLow", resourceCulture);
            }
        }
        
        internal static string strStandard {
            get {
                return ResourceManager.GetString("strStandard", resourceCulture);
            }
        }
        
        internal static string strStatus {
            get {
                return ResourceManager.GetString("strStatus", resourceCulture);
            }
        }
        
        internal static string strStatusBelowAbsMin {
            get {
                return ResourceManager.GetString("strStatusBelowAbsMin", resourceCulture);
            }
        }
        
        internal static string strStatusMKT {
            get {
                return ResourceManager.GetString("strStatusMKT", resourceCulture);
            }
        }
        
        internal static string strStatusNoCheck {
            get {
                return ResourceManager.GetString("strStatusNoCheck", resourceCulture);
            }
        }
        
        internal static string strStatusNoData {
            get {
                return ResourceManager.GetString("strStatusNoData", resourceCulture);
            }
        }
        
        internal static string strStatusOK {
            get {
                return ResourceManager.GetString("strStatusOK", resourceCulture);
            }
        }
        
        internal static string strStatusOutRange {
            get {
                return ResourceManager.GetString("strStatusOutRange", resourceCulture);
            }
        }
        
        internal static string strStatusOverAbsMax {
            get {
                return ResourceManager.GetString("strStatusOverAbsMax", resourceCulture);
            }
        }
        
        internal static string strStep {
            get {
                return ResourceManager.GetString("strStep", resourceCulture);
            }
        }
        
        internal static string strTAverage {
            get {
                return ResourceManager.GetString("strTAverage", resourceCulture);
            }
        }
        
        internal static string strTemperature {
            get {
                return ResourceManager.GetString("strTemperature", resourceCulture);
            }
        }
        
        internal static string strTempStick {
            get {
                return ResourceManager.GetString("strTempStick", resourceCulture);
            }
        }
        
        internal static string strTimeError {
            get {
                return ResourceManager.GetString("strTimeError", resourceCulture);
            }
        }
        
        internal static string strTimeRangeNotValid {
            get {
                return ResourceManager.GetString("strTimeRangeNotValid", resourceCulture);
            }
        }
        
        internal static string strTMax {
            get {
                return ResourceManager.GetString("strTMax", resourceCulture);
            }
        }
        
        internal static string strTMin {
            get {
                return ResourceManager.GetString("strTMin", resourceCulture);
            }
        }
        
        internal static string strToDate {
            get {
                return ResourceManager.GetString("strToDate", resourceCulture);
            }
        }
        
        internal static string strTPAbsMax {
            get {
                return ResourceManager.GetString("strTPAbsMax", resourceCulture);
            }
        }
        
        internal static string strTPAbsMin {
            get {
                return ResourceManager.GetString("strTPAbsMin", resourceCulture);
            }
        }
        
        internal static string strUserDuplicated {
            get {
                return ResourceManager.GetString("strUserDuplicated", resourceCulture);
            }
        }
        
        internal static string strUserLevelNotValid {
            get {
                return ResourceManager.GetString("strUserLevelNotValid", resourceCulture);
            }
        }
        
        internal static string strUserNameNotValid {
            get {
                return ResourceManager.GetString("strUserNameNotValid", resourceCulture);
            }
        }
        
        internal static string strUserNotValid {
            get {
                return ResourceManager.GetString("strUserNotValid", resourceCulture);
            }
        }
        
        internal static string strUserSelect {
            get {
                return ResourceManager.GetString("strUserSelect", resourceCulture);
            }
        }
        
        internal static string strWarning {
            get {
                return ResourceManager.GetString("strWarning", resourceCulture);
            }
        }
        
        internal static string strWhatVoid {
            get {
                return ResourceManager.GetString("strWhatVoid", resourceCulture);
            }
        }
    }
}
