// Completion argument types the web reference delegates name (the proxy class is not in this source; nothing calls it).
namespace IxleVex.com.syvetix.www {
    using System;
    using System.ComponentModel;

    public partial class SubmitAutoMailFileCompletedEventArgs : AsyncCompletedEventArgs { internal SubmitAutoMailFileCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetSupportedFilingDeadlinesCompletedEventArgs : AsyncCompletedEventArgs { internal GetSupportedFilingDeadlinesCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetLastEFileSubmissionCompletedEventArgs : AsyncCompletedEventArgs { internal GetLastEFileSubmissionCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetEmptyEFileInfoCompletedEventArgs : AsyncCompletedEventArgs { internal GetEmptyEFileInfoCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class UploadFileCompletedEventArgs : AsyncCompletedEventArgs { internal UploadFileCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class UploadOneFileCompletedEventArgs : AsyncCompletedEventArgs { internal UploadOneFileCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class UploadPartialFileCompletedEventArgs : AsyncCompletedEventArgs { internal UploadPartialFileCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetFormSpecInfoWSCompletedEventArgs : AsyncCompletedEventArgs { internal GetFormSpecInfoWSCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetFormSpecCompletedEventArgs : AsyncCompletedEventArgs { internal GetFormSpecCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetUpdatedFileCompletedEventArgs : AsyncCompletedEventArgs { internal GetUpdatedFileCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetSpecialInfoCompletedEventArgs : AsyncCompletedEventArgs { internal GetSpecialInfoCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetFileInfosCompletedEventArgs : AsyncCompletedEventArgs { internal GetFileInfosCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class RefreshFormRegistrationInfoCompletedEventArgs : AsyncCompletedEventArgs { internal RefreshFormRegistrationInfoCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetFormRegistrationInfoCompletedEventArgs : AsyncCompletedEventArgs { internal GetFormRegistrationInfoCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetAvailableFormsCompletedEventArgs : AsyncCompletedEventArgs { internal GetAvailableFormsCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class ThrowExceptionCompletedEventArgs : AsyncCompletedEventArgs { internal ThrowExceptionCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetAuthorizedSpecInfosCompletedEventArgs : AsyncCompletedEventArgs { internal GetAuthorizedSpecInfosCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetPayeeRoutingNumberCompletedEventArgs : AsyncCompletedEventArgs { internal GetPayeeRoutingNumberCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetPayeeAccountNumberCompletedEventArgs : AsyncCompletedEventArgs { internal GetPayeeAccountNumberCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class IsEPayAcceptedCompletedEventArgs : AsyncCompletedEventArgs { internal IsEPayAcceptedCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetAcceptedPaymentInformationCompletedEventArgs : AsyncCompletedEventArgs { internal GetAcceptedPaymentInformationCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetEPayMailingLabelCompletedEventArgs : AsyncCompletedEventArgs { internal GetEPayMailingLabelCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetEPayVoucherLinkCompletedEventArgs : AsyncCompletedEventArgs { internal GetEPayVoucherLinkCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetProRegistrationInfoCompletedEventArgs : AsyncCompletedEventArgs { internal GetProRegistrationInfoCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetRecentChangesCompletedEventArgs : AsyncCompletedEventArgs { internal GetRecentChangesCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetAvailableSubmitterInfosCompletedEventArgs : AsyncCompletedEventArgs { internal GetAvailableSubmitterInfosCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetRegistrationInfoCompletedEventArgs : AsyncCompletedEventArgs { internal GetRegistrationInfoCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetTCCInfoCompletedEventArgs : AsyncCompletedEventArgs { internal GetTCCInfoCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetWageBasesCompletedEventArgs : AsyncCompletedEventArgs { internal GetWageBasesCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetTen99BoxesCompletedEventArgs : AsyncCompletedEventArgs { internal GetTen99BoxesCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
    public partial class GetTransFormsCompletedEventArgs : AsyncCompletedEventArgs { internal GetTransFormsCompletedEventArgs(object[] results, Exception e, bool c, object s) : base(e, c, s) { } }
}
