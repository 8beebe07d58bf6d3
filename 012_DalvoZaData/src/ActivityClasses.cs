using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data
{
    /// <summary>
    /// Each public property maps to a database column through DatabaseColumnAttribute and, unless
    /// marked XmlIgnore, to an XML attribute of the "device" element. So renaming a column name or
    /// an attribute name changes what is read or written.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName = "device")]
    public class DevicePrintQueue : DalvoZa.DataAccess.Core.DataFillerBase, DalvoZa.DataAccess.Core.IDataFiller<DevicePrintQueue>
    {
        #region Properties

        /// <summary>
        /// The XML attribute names here are part of the serialized format and must stay as they
        /// are. This includes the spelling "queupath" further down, or documents already written
        /// will no longer bind.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("id")]
        [DatabaseColumnAttribute(DBColName = "DeviceID")]
        public string DeviceID { get; set; }

        [DatabaseColumnAttribute(DBColName = "DeviceName")]
        [System.Xml.Serialization.XmlAttribute("name")]
        public string DeviceName { get; set; }

        //PrintQueueID
        [System.Xml.Serialization.XmlIgnore]
        [DatabaseColumnAttribute(DBColName = "PrintQueueID")]
        public string PrintQueueID { get; set; }

        /// <summary>
        /// Name has no column mapping, so Fill never sets it from the reader. It is also excluded
        /// from XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Name { get; set; }

        //FullQueueName
        [System.Xml.Serialization.XmlAttribute("queupath")]
        [DatabaseColumnAttribute(DBColName = "FullQueueName")]
        public string FullQueueName { get; set; }

        //MonitorType
        [System.Xml.Serialization.XmlAttribute("montype")]
        [DatabaseColumnAttribute(DBColName = "MonitorType")]
        public int MonitorType { get; set; }

        //TrackingStatus
        [System.Xml.Serialization.XmlAttribute("istracking")]
        [DatabaseColumnAttribute(DBColName = "TrackingStatus")]
        public int TrackingStatus { get; set; }

        //Status
        [DatabaseColumnAttribute(DBColName = "Status")]
        [System.Xml.Serialization.XmlAttribute("status")]
        public int Status { get; set; }

        //ProcessFlags
        [System.Xml.Serialization.XmlAttribute("processingflags")]
        [DatabaseColumnAttribute(DBColName = "ProcessFlags")]
        public int ProcessFlags { get; set; }

        //Port
        [System.Xml.Serialization.XmlAttribute("port")]
        public int Port { get; set; }

        //EnablePrintingRules
        [DatabaseColumnAttribute(DBColName = "EnablePrintingRules")]
        [System.Xml.Serialization.XmlAttribute("enable_printrules")]
        public int EnablePrintingRules { get; set; }

        //EnablePrintRetrieval
        [System.Xml.Serialization.XmlAttribute("enable_printretrieval")]
        [DatabaseColumnAttribute(DBColName = "EnablePrintRetrieval")]
        public int EnablePrintRetrieval { get; set; }

        //EnablePrintValidation
        [DatabaseColumnAttribute(DBColName = "EnablePrintValidation")]
        [System.Xml.Serialization.XmlAttribute("enable_printvalidation")]
        public int EnablePrintValidation { get; set; }
        
        //PrintServer
        [System.Xml.Serialization.XmlAttribute("printserver")]
        [DatabaseColumnAttribute(DBColName = "PrintServer")]
        public string PrintServer { get; set; }

        //createDateUTC
        [System.Xml.Serialization.XmlIgnore]
        [DatabaseColumnAttribute(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// The related objects and tables below are neither columns nor XML attributes. Fill leaves
        /// them null, and callers must populate them separately.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Device device { get; set; }

        //MeadiaID
        [System.Xml.Serialization.XmlIgnore]
        public System.Data.DataTable MediaID { get; set; }


        [System.Xml.Serialization.XmlIgnore]
        public System.Data.DataTable devicePaperSizeID { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public DeviceGroups deviceGroups { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string XmlString { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public System.Data.DataTable paperSizeAliasesID { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public System.Data.DataTable MediaAliasesID { get; set; }

        [System.Xml.Serialization.XmlIgnore]
         public DeviceDefaults devicedefaults { get; set; }

        /// <summary>
        /// localRefID is serialized to XML but has no database column. Its value exists only in
        /// memory and in the XML form.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("localRefID")]
        public int localRefID { get; set; }
        #endregion

        #region Method

        /// <summary>
        /// This FillMany() method will return the list of "T" generic class as
        /// per the below mentioned criteria
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>

        public new System.Collections.Generic.IList<DevicePrintQueue> FillMany(System.Data.IDataReader reader)
        {
            // The new modifier hides the base FillMany. A call made through a DataFillerBase
            // reference reaches the base method, not this one.
            return base.FillMany<DevicePrintQueue>(reader);
        }

        /// <summary>
        /// The override only delegates to the base Fill. Any per-record work for this type would go
        /// after the base call, once the mapped columns are set.
        /// </summary>
        public override void Fill(System.Data.IDataReader reader)
        {
            base.Fill(reader);        
        }


        #endregion
    }

    #region ENDOFFILE

    /// <summary>
    /// BillingFields
    /// </summary>
    public class BillingFields : DalvoZa.DataAccess.Core.DataFillerBase, DalvoZa.DataAccess.Core.IDataFiller<BillingFields>
    {
        #region BillingFields
        
        /// <summary>
        /// Every mapped column name must match the result set exactly. A field with no matching
        /// column is left at its default value.
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "FieldID")]
        public string FieldID { get; set; }

        [DatabaseColumnAttribute(DBColName = "ParentFieldID")]
        public string ParentFieldID { get; set; }
        
        [DatabaseColumnAttribute(DBColName = "Name")]
        public string Name { get; set; }
        
        [DatabaseColumnAttribute(DBColName = "PluralName")]
        public string PluralName { get; set; }

        [DatabaseColumnAttribute(DBColName = "Status")]
        public int Status { get; set; }

        [DatabaseColumnAttribute(DBColName = "Active")]
        public int Active { get; set; }

        /// <summary>
        /// IsRequired1 is an int column, separate from the boolean IsRequired column below. The two
        /// are filled independently.
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "IsRequired1")]
        public int IsRequired1 { get; set; }

        [DatabaseColumnAttribute(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc { get; set; }

        [DatabaseColumnAttribute(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        [DatabaseColumnAttribute(DBColName = "Description")]
        public string Description { get; set; }

        [DatabaseColumnAttribute(DBColName = "IsRequired")]
        public bool IsRequired { get; set; }

        [DatabaseColumnAttribute(DBColName = "SortType")]
        public int SortType { get; set; }

        [DatabaseColumnAttribute(DBColName = "FieldSelType")]
        public int FieldSelType { get; set; }

        [DatabaseColumnAttribute(DBColName = "PredefinedFieldType")]
        public int PredefinedFieldType { get; set; }

        [DatabaseColumnAttribute(DBColName = "Ordinal")]
        public int Ordinal { get; set; }

        [DatabaseColumnAttribute(DBColName = "DependsOn")]
        public string DependsOn { get; set; }

        /// <summary>
        /// TotalRecordCount and billingFieldValues have no column mapping, so the caller must set
        /// them after FillMany.
        /// </summary>
        public int TotalRecordCount { get; set; }
        public BillingFieldValues billingFieldValues { get; set; }

        #endregion

        #region Method

        /// <summary>
        /// This hides the base FillMany in the same way as DevicePrintQueue does. The result is one
        /// BillingFields object per row in the reader.
        /// </summary>
        public new System.Collections.Generic.IList<BillingFields> FillMany(System.Data.IDataReader reader)
        {
            return base.FillMany<BillingFields>(reader);
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// This class contains attributes that are related to Device Notification
    /// These includes notification options such as prompt reroute, prompt continue
    /// prompt resubmit/cancel and routing status
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName = "notification")]
    public class Notification
    {
        /// <summary>
        /// Bit for Resubmit/Cancel prompt option value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static int Bit_Value_1_PROMPT_RESUBMIT_CANCEL = 1;

        /// <summary>
        /// Bit for Reroute prompt option value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static int Bit_Value_1_PROMPT_REROUTE = 2;

        /// <summary>
        /// Bit for Continue prompt option value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static int Bit_Value_1_PROMPT_CONTINUE = 4;

        /// <summary>
        /// Bit for edit job attributes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static int Bit_Value_1_PROMPT_EDIT_JOBATTRIBUTES = 8;

        /// <summary>
        /// true or false option for Continue.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsContinueEnabled
        {
            // Each Is*Enabled property tests a single bit of Options. For example, Options = 6
            // enables Reroute (2) and Continue (4) but not Cancel (1).
            get
            {
                if ((Options & Bit_Value_1_PROMPT_CONTINUE) == Bit_Value_1_PROMPT_CONTINUE)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// true or false option for Cancel.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsCancelEnabled
        {
            get
            {
                if ((Options & Bit_Value_1_PROMPT_RESUBMIT_CANCEL) == Bit_Value_1_PROMPT_RESUBMIT_CANCEL)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// true or false option for Reroute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsRerouteEnabled
        {
            get
            {
                if ((Options & Bit_Value_1_PROMPT_REROUTE) == Bit_Value_1_PROMPT_REROUTE)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// true or false option for editing job attributes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsEditJobAttributes
        {
            get
            {
                if ((Options & Bit_Value_1_PROMPT_EDIT_JOBATTRIBUTES) == Bit_Value_1_PROMPT_EDIT_JOBATTRIBUTES)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// This attribute describes the Options attribute inside a xml notification file type.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("options")]
        public int Options { get; set; }

        /// <summary>
        /// These element names, together with the "options" attribute, define the XML notification
        /// layout. Renaming any of them breaks deserialization of existing files.
        /// </summary>
        [System.Xml.Serialization.XmlElement("message")]
        public string Message { get; set; }

        [System.Xml.Serialization.XmlElement("useraction")]
        public UserAction Action { get; set; }

        [System.Xml.Serialization.XmlElement("routinglist")]
        public RoutingItemList RoutingOptions { get; set; }

    }

    /// <summary>
    /// This class contains useraction attributes. This basically contains all attribute that
    /// are related to routing items capability
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName = "useraction")]
    public class UserAction
    {
        /// <summary>
        /// This is a write-only helper that converts a text action into the matching Notification
        /// bit. It is excluded from XML; only the numeric Action value is serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SetAction
        {
            set
            {
                // Matching is case-insensitive. A null value throws NullReferenceException here,
                // before any case is tried.
                switch (value.ToLower())
                {
                    case "cancel":
                        this.Action = Notification.Bit_Value_1_PROMPT_RESUBMIT_CANCEL;
                        break;
                    case "continue":
                        this.Action = Notification.Bit_Value_1_PROMPT_CONTINUE;
                        break;
                    // Both "reroute" and "redirect" map to the reroute bit, 2.
                    case "reroute":
                    case "redirect":
                        this.Action = Notification.Bit_Value_1_PROMPT_REROUTE;
                        break;
                    // Any unrecognised text falls back to the resubmit/cancel bit, 1. This means a
                    // misspelled action is recorded as cancel.
                    default:
                        this.Action = Notification.Bit_Value_1_PROMPT_RESUBMIT_CANCEL;
                        break;

                }
            }
        }
        /// <summary>
        /// this should always be an integer containing the bit value equal to option selected
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("action")]
        public int Action { get; set; }

        /// <summary>
        /// The route fields are copied from the chosen routing item into the user action XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("routeid")]
        public string RouteId { get; set; }

        [System.Xml.Serialization.XmlAttribute("routename")]
        public string RouteName { get; set; }

        [System.Xml.Serialization.XmlAttribute("routefollowmedriver")]
        public string RouteFollomeDriver { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public enumDestinationType DestinationType { get; set; }

        /// <summary>
        /// The enum is serialized as its integer value. Values outside enumDestinationType are
        /// still accepted by the cast and kept as they are.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("destinationtype")]
        public int DestinationTypeInt
        {
            get { return (int)DestinationType; }
            set { this.DestinationType = (enumDestinationType)value; }
        }


        #region dalsaRix Parameters

        /// <summary>
        /// Purchase Order number. This is applicable for dalsaRix.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string PONumber { get; set; }

        /// <summary>
        /// Shipping Information of Client FirstName
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FirstName { get; set; }

        /// <summary>
        /// Shipping Information of Client LastName
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string LastName { get; set; }

        /// <summary>
        /// ShipTo ContactEmail address
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ShiptoEmail { get; set; }

        /// <summary>
        /// ShipTo ContactPhoneNumbers
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Sip to special instructions
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SpecialInstrucations { get; set; }

        /// <summary>
        /// ShipTo Location
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ShiptoLocation { get; set; }

        /// <summary>
        /// Due date of shipment
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DueDate { get; set; }

        /// <summary>
        /// Shipment Sender Information
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SenderCountry { get; set; }

        /// <summary>
        /// The shipping fields in this region are all XmlIgnore, so they never travel in the
        /// notification XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SenderCity { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string SenderState { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string SendersAddress { get; set; }

        /// <summary>
        /// Shipment receiver information
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ReceiverFirstName { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ReceiverLasttName { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ReceiverAddress { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ReceiverCity { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ReceiverState { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ReceiverCountry { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ReceiverZipCode { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ReceiverEmail { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ReceiverPhone { get; set; }

        #endregion
    }

    /// <summary>
    /// This class contains all attributes that describes the routing item.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName = "routingitem")]
    public class RoutingItem
    {
        /// <summary>
        /// The Id of the routing item
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// The name of the Routing item
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// The cost of the Routing Item
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("cost")]
        public double Cost { get; set; }

        /// <summary>
        /// Follow me driver name
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("routefollowmedriver")]
        public string FollowmeDriver { get; set; }

        /// <summary>
        /// Type of the routing item. This represents specifically the type but it is not serialized.
        /// Hence it is hidden from the XML serializer.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public enumRoutingItemType Type { get; set; }

        /// <summary>
        /// Serialized form of the routing item type.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("type")]
        public int TypeInt { get { return (int)Type; } set { this.Type = (enumRoutingItemType)value; } }

        /// <summary>
        /// DestinationType is serialized through DestinationTypeInt, the same way UserAction does
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public enumDestinationType DestinationType { get; set; }

        [System.Xml.Serialization.XmlAttribute("destinationtype")]
        public int DestinationTypeInt
        {
            get { return (int)DestinationType; }
            set { this.DestinationType = (enumDestinationType)value; }
        }

        /// <summary>
        /// Category is passed through as plain text, with no validation here.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("category")]
        public string Category { get; set; }

        /// <summary>
        /// Job attributes
        /// </summary>
        [System.Xml.Serialization.XmlElement("jobattributes")]
        public JobAttributesCollection JobAttributes { get; set; }

        /// <summary>
        /// True if job attributes are present
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsChangeJobAttributesEnabled { get { return JobAttributes == null ? false : true; } }

        /// <summary>
        /// Icon file name for the routing item type
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DisplayIcon
        {
            // Only the four base types pick a size/colour icon, and they switch to the duplex
            // variant when JobAttributes says duplex. The explicit *Duplex enum values, and any
            // unknown value, fall to the default icon.
            get
            {
                string icon = string.Empty;
                switch (Type)
                {
                    case enumRoutingItemType.SmallBW:
                        icon = "Small-bw.png";
                        if (JobAttributes != null && JobAttributes.IsDuplex == true)
                            icon = "Small-bw-duplex.png";
                        break;
                    case enumRoutingItemType.SmallColor:
                        icon = "Small-color.png";
                        if (JobAttributes != null && JobAttributes.IsDuplex == true)
                            icon = "Small-color-duplex.png";
                        break;
                    case enumRoutingItemType.LargeBW:
                        icon = "Large-bw.png";
                        if (JobAttributes != null && JobAttributes.IsDuplex == true)
                            icon = "Large-bw-duplex.png";
                        break;
                    case enumRoutingItemType.LargeColor:
                        icon = "Large-color.png";
                        if (JobAttributes != null && JobAttributes.IsDuplex == true)
                            icon = "Large-color-duplex.png";
                        break;
                    default:
                        icon = "print-color.png";
                        break;
                }
                return icon;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string DisplayCost
        {
            // This formats with the current thread culture. For example, a Cost of 2.5 becomes
            // "$2.50" under en-US.
            get
            {
                return string.Format("{0:C}", Cost);
            }
            // The setter is empty so that serializers or bindings that require a writable property
            // accept it; anything assigned is discarded.
            set
            {
                //Do nothing, it has to be read only
            }
        }

        /// <summary>
        /// Formats the cost as currency in the given culture, or the current thread culture
        /// </summary>
        /// <param name="culture"></param>
        /// <returns></returns>
        public string DisplayCostUICultureWise(System.Globalization.CultureInfo culture)
        {
            // A zero or negative cost yields an empty string rather than a formatted amount.
            if (Cost <= 0)
                return string.Empty;
            try
            {
                // A null culture falls back to the current thread culture.
                return Cost.ToString("C", culture ?? System.Threading.Thread.CurrentThread.CurrentCulture);
            }
            catch (Exception)
            {
                // A formatting failure is swallowed and shown as an empty string.
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// This class represents a collection of routing Items.
    /// There could be only one routing item list per Device. There may not be any additional xml node
    /// in this notification xml. The presence of this node and routing item node is expected. hence we have added this xml formating 
    /// attributes with this class.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName = "routinglist")]
    public class RoutingItemList
    {
        /// <summary>
        /// All routing items. 
        /// </summary>
        [System.Xml.Serialization.XmlElement("routingitem")]
        public List<RoutingItem> List { get; set; }
    }
}
