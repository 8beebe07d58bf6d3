namespace DalvoZa.Popup.Application.dalsarix
{
    /// <summary>
    /// The "send files" order posted to /ishipOrders as JSON: the files to share and who shares
    /// them with whom.
    /// </summary>
    public class OrderEntity
    {
        public OrderItemInfo[] Files { get; set; }
        public string ToEmail { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public int OwnerType { get; set; }
        public string SenderEmail { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string Phone { get; set; }
        public string PhoneMobile { get; set; }
    }

    /// <summary>
    /// The reply to a "send files" order: the order with the upload URL of each file.
    /// </summary>
    public class SendFileResponse : ResponseBase
    {
        public UploadOrderInfo Order { get; internal set; }
    }
}
