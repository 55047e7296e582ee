/*
 * Enumerations shared by the models, each member given an explicit integer so the numbers stay
 * fixed even if members are reordered. Many members carry a Description or Display attribute whose
 * text can be shown instead of the member name. Members without such an attribute have only their
 * identifier as a label.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace MelvoLor
{
    /// <summary>
    /// CCModule starts at 1, so 0 matches no member. Siprec is 5, the same number as
    /// CallTypesEnum.Siprec.
    /// </summary>
    public enum RecorderTypes
    {
        [Description("CCModule")]
        CCModule = 1,
        [Description("Siprec")]
        Siprec = 5
    }

    public enum ClientHeartbeatTypes
    {
        S4B = 1,
        AgentClient = 2
    }

    public enum SeatType
    {
        [Description("Skype Recorder")]
        SkypeRecorder = 1,
        [Description("Screenshot")]
        Screenshot = 2,
        [Description("Compliance")]
        Compliance = 3
    }

    public enum SpecialCallType
    {
        CancelledCall = 1,
        StoppedAndUploadedCall = 2
    }

    /// <summary>
    /// Other is 0, so a BillingType left at its default value reads as Other.
    /// </summary>
    public enum BillingType
    {
        Other = 0,
        Trial = 1,
        Distributor = 2,
        CCMonth = 3,
        CCYear = 4,
        InvMonth = 4,
        InvYear = 5
    }

    /// <summary>
    /// These Display names are labels that differ from some identifiers; TwilioCall and Lync, for
    /// example, show text unlike their member names.
    /// </summary>
    public enum CallTypesEnum
    {
        [Display(Name = "Regular Call")]
        RegularCall = 0,
        [Display(Name = "Evveria Live")]
        TwilioCall = 1,
        [Display(Name = "Fax")]
        Fax = 2,
        [Display(Name = "Foundation")]
        Foundation = 3,
        [Display(Name = "Skype 4 Business")]
        Lync = 4,
        [Display(Name = "Siprec")]
        Siprec = 5,
        /// <summary>
        /// Its label is the same as value 3's, so the displayed text alone does not tell Foundation
        /// from FoundationWithUpload.
        /// </summary>
        [Display(Name = "Foundation")]
        FoundationWithUpload = 6,
        [Display(Name = "Skype")]
        Skype = 7,
        [Display(Name = "SmartTAP")]
        SmartTAP = 8,
        [Display(Name = "Office 365")]
        o365 = 9
    }

    /// <summary>
    /// None is 0, the default, so an unset role reads as None rather than as any QC role.
    /// </summary>
    public enum QCRoles
    {
        [Description("None")]
        None = 0,
        [Description("QC Supervisor")]
        QCSupervisor = 1,
        [Description("QC Analyst")]
        QCAnalyst = 2,
        [Description("QC Admin")]
        QCAdmin = 3,
        [Description("Regular Supervisor")]
        RegularSupervisor = 4
    }

    public enum UserType
    {
        [Description("QC")]
        QC = 1,
        [Description("Regular Supervisor")]
        RegularSupervisor = 2
    }

    /// <summary>
    /// Severity rises with the number, so a test such as level &gt;= Warning picks out Warning (2)
    /// and Error (3).
    /// </summary>
    public enum ErrorLevel
    {
        Verbose = 0,
        Messages = 1,
        Warning = 2,
        Error = 3
    }

    /// <summary>
    /// 0 means no mail; the higher values add attachments and then sharing, up to sharing with call
    /// audio.
    /// </summary>
    public enum EmailAgentOnEvalComplete
    {
        [Description("No Mail")]
        NoMail = 0,
        [Description("Mail Without Attachments")]
        MailNoAttach = 1,
        [Description("Mail With Attachments")]
        MailWithAttach = 2,
        [Description("Share")]
        Share = 3,
        [Description("Share With Call Audio")]
        ShareWithCall = 4
    }

    /// <summary>
    /// None is 0, so a fresh value reads as having no QC state until it is set to Pending or
    /// Completed.
    /// </summary>
    public enum QcState
    {
        None = 0,
        Pending = 1,
        Completed = 2
    }
}
