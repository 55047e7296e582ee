using System;
using System.Linq;
using MelvoLor;

namespace EvveriaRecorderLibrary
{
    /// <summary>
    /// This interface is absolutely bare bones.
    /// As_Phones, As_CTI and As_SOAP will all use this interface
    /// Any other functionality, eg. Extensions and Dispositions, is to be delivered in derived interfaces
    /// </summary>
    public interface ICall
    {
        //The following three properties are supplied by the capture mechanism
        int Duration { get; }
        /// <summary>
        /// Together with Duration and isIncoming, this comes from the capture mechanism rather than
        /// from configuration.
        /// </summary>
        DateTime StartTime { get; }
        bool isIncoming { get; }
        //This is the extension from AddressListInfo - not supplied with each individual capture!
        //To populate it, we need an interface ICall_Extended : ICall
        string Extension { get; }
        //Caller can supply a Prefix or Suffix to make the number unique. This is stored in original identifier if supplied!
        string PhoneNumber { get; }
        /// <summary>
        /// Holds the number as originally supplied, including any caller prefix or suffix, while
        /// PhoneNumber may differ.
        /// </summary>
        string OriginalIdentifier { get; }
        CallTypesEnum CallType { get; }
        string CustomerRef { get; }
        string AgentFirstName { get; }
        string AgentLastName { get; }
        string EncryptedFile { get; }
        /// <summary>
        /// Writable so a call can be held back from upload after capture.
        /// </summary>
        bool DoNotUpload { get; set;}
        /// <summary>
        /// Settable so the id assigned after submission can be written back onto the call.
        /// </summary>
        Guid CallID { get; set; }
        Guid PartialKey { get; set; }
    }

    /// <summary>
    /// This interface adds the customer and site specific fields to ICall
    /// </summary>
    public interface ICallSpecificCustomerAndSite : ICall
    {
        //The following two fields are supplied for SOAP, but not for Evveria4Business
        //This is the CustomerID from the 'SOAP' configuration file
        //This is the CustomerID from the 'AS4B' instance, which will be supplied by the ICall_Extended
        Guid? CustomerID { get; set; }

        //This is the SiteID from the 'SOAP' configuration file
        //This is the SiteID from 'AS4B', or 'Unknown', or 'Extension Info not found' or 'Suspect extension', as supplied by ICall_Extended
        Guid? SiteID { get; set; }
        /// <summary>
        /// Unlike CustomerID and SiteID, this is read-only and not nullable.
        /// </summary>
        string SubSiteIdentifier { get; }
    }
}
