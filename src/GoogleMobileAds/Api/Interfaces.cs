using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This describes all that the default UnitySample in app purchase
    /// processor needs to know about a purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Read-only; implementers supply the id of the product that was bought.
        /// </summary>
        string ProductId {
            get;
        }

        /// <summary>
        /// This tells the controller / handler that the product has been by
        /// the user and is to be reconciled.
        ///
        /// Warning, this may never occur under some circumstances. We suggest
        /// that you account for that so you do not get into a state where the
        /// consumable can no longer be dispensed.
        /// </summary>
        void FinishPurchase ();
    }

    /// <summary>
    /// Default processor supplied for performing in app purchases.
    /// State based apps may include / provide hooks for the DefaultProcessor.
    /// If _NO_ state based behaviour is required, then this can be ignored.
    ///
    /// This also can be used a canonical pattern when constructing custom IAP
    /// behaviour.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// When a purchase is completed, this is invoked. The control flow as is
        /// the processor installs itself as the handler / delegate for each and
        /// every IAP component dispatched.
        ///
        /// There is no standard way for the App to indicate that a purchase has been
        /// actioned. For this reason, the app is given an instance of IInAppPurchaseResult
        /// - where it can store whatever information is necessary to indicate that
        /// the product is to be consumed.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Use this to validate that a purchase is... valid.
        /// </summary>
        /// <returns><c>true</c>, if valid purchase was ised, <c>false</c> otherwise.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase (string sku);

        /// <summary>
        /// Gets the Android public key used for in-app purchases.
        /// </summary>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// Denotes the resolution that should occur to the product
    /// associated with this purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Indicates a failure has occurred somewhere in the
        /// process; either at the marketplace or within Unity's
        /// engine.
        /// </summary>
        Failure,

        /// <summary>
        /// User has successfully processed a transaction via
        /// the marketplace.
        /// </summary>
        Success,

        /// <summary>
        /// The User has cancelled the transaction at the current
        /// marketplace.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The sought item can no longer be purchased via the marketplace.
        /// </summary>
        InvalidProduct
    }

    /// <summary>
    /// A customized in app purchase event's response.
    ///
    /// The original posting gives the complete picture on Custom IAP
    /// performance.
    ///
    /// https://developers.google.com/admob/android/iap-events
    ///
    /// </summary>
    public interface ICustomInAppPurchase
    {

        /// <summary>
        /// Read-only id of the product whose outcome is recorded.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Takes one of the four PurchaseResolutionType outcomes for this purchase.
        /// </summary>
        void RecordResolution (PurchaseResolutionType resolution);

    }

    /// <summary>
    /// Provides the necessary behaviours to process customised
    /// in app purchases.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Receives each custom purchase; the outcome goes back through the purchase's
        /// RecordResolution, since this returns nothing.
        /// </summary>
        void ProcessInAppPurchase (ICustomInAppPurchase purchase);
    }

}
