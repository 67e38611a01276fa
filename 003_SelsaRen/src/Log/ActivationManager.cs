using SelsaRen.Common;
using SelsaRen.Common.Activation;
using System;
using System.Diagnostics.CodeAnalysis;
using SelsaRen.Engine;
using System.Net;


namespace SelsaRen.Log
{
    /// <summary>
    /// Handles product activation.
    /// Note: Use ActivateManually for manual activation, or ActivateAutomatically for contacting activation web service.
    /// </summary>
    public sealed partial class ActivationManager : IDisposable
    {
        private readonly SelsaRen.Common.ActivationManager m_activationManager;
        private readonly SelsaRen.Common.EngineActivationManager m_engineActivationManager;
        private SelsaRen.Common.Activation.ActivationManager m_productActivationManager;
        private string m_failureDescription;
        private string m_failureCode;
        private bool m_httpErrorOccurred;
        private bool m_trialIsNotActive;

        /// <summary>
        /// Returns if the product's trial mode has expired.
        /// </summary>
        public bool TrialHasEnded { get { return TrialDaysLeft <= 0; } }

        /// <summary>
        /// Returns if product is activated.
        /// Note: Trial mode is considered an activated state if it has not expired yet.
        /// </summary>
        public bool ProductActivated
        {
            get
            {
                // All three conditions must hold: activation information is present, trial days
                // remain, and no expiration date has passed. An expired trial therefore reads as
                // not activated.
                return (string.IsNullOrEmpty(ActivationInformation) == false &&
                        TrialDaysLeft > 0 && TrialHasExpired == false);
            }
        }

        /// <summary>
        /// Creates and returns URL containing all information required for manual activation.
        /// Note: The URL should be handled by external browser, and it will display an e-mail that contains activation code.
        /// This e-mail should be passed to ActivateManually method in order to complete manual activation.
        /// </summary>
        /// <param name="productKey">Product's name and version information.</param>
        /// <returns>URL containing all information required for manual activation.</returns>
        public string GenerateManualActivationUrl(string productKey)
        {
            // The product key, hardware id and build are URL-encoded, while ProductId is inserted
            // as formatted.
            return string.Format("http://www.vendor.example/activation/?productid={0}&activationkey={1}&hdid={2}&majorbuild={3}", 
                                 ProductId, GlobalFunctions.WebEncodeString(productKey), GlobalFunctions.WebEncodeString(HardwareId), GlobalFunctions.WebEncodeString(MajorBuildVersion));
        }

        /// <summary>
        /// Performs an automatic product activation by contacting activation web service.
        /// </summary>
        /// <param name="productKey">Product's name and version information - for example "DACPAC Source Control 3.5".</param>
        /// <returns>True if server validation has been successful, otherwise returns false and sets LastActivationResponse.</returns>
        public bool ActivateAutomatically(string productKey)
        {
            //Note: Messages have been hardcoded to avoid localization
            try
            {
                // Cleared first so that HttpErrorOccurred describes only the latest call.
                m_httpErrorOccurred = false;
                ActivationResponse activationResponse = new ActivationResponse(ProductId, productKey, HardwareId, MajorBuildVersion);

                var reasonCode = activationResponse.ReasonCode;
                // The code and reason are stored even when activation succeeds, so
                // LastActivationResponse always reflects the latest server reply.
                m_failureCode = reasonCode;
                m_failureDescription = activationResponse.Reason;
                bool success = false;

                // Only reason code "0" goes on to local validation. Any other code returns false
                // and keeps the server's reason as the description.
                if (reasonCode == "0")
                {
                    //Server side activation check has been successful - check locally if activation code is valid
                    success = ActivateManually(activationResponse.UnlockCode, activationResponse.ActivationCode);
                    if (success == false)
                    {
                        m_failureDescription = string.Format("Invalid activation code [{0}]", activationResponse.ActivationCode);
                    }
                }

                return success;
            }
            catch (WebException ex)
            {
                // Only WebException is caught here, and it leaves an empty code. XML parse errors
                // or LogException from the response still propagate to the caller.
                m_httpErrorOccurred = true;
                m_failureDescription = string.Format("Error occurred during activation: {0}", ex.Message);
                m_failureCode = "";
            }

            return false;
        }

        /// <summary>
        /// Returns last activation response.
        /// </summary>
        public string LastActivationResponse { get { return m_failureDescription; } }

        /// <summary>
        /// Returns last activation response code.
        /// </summary>
        public string LastActivationResponseCode { get { return m_failureCode; } }

        /// <summary>
        /// Returns true if HTTP error occurred although
        /// activation functions called - works for both 
        /// ActivateManually and ActivateAutomatically methods.
        /// </summary>
        public bool HttpErrorOccurred { get { return m_httpErrorOccurred; } }

        internal bool TrialHasExpired
        {
            get
            {
                // A date equal to DateTime.MaxValue means no expiration is set. Expiry counts only
                // for dates strictly before today, so a date equal to today is still valid.
                if ((KeyExpirationDate.Date != DateTime.MaxValue.Date && KeyExpirationDate.Date < DateTime.Today.Date) ||
                    ExpirationDate.Date != DateTime.MaxValue.Date && ExpirationDate.Date < DateTime.Today.Date)
                {
                    return true;
                }

                return false;
            }
        }

        internal bool IsUnderTrial
        {
            get
            {
                // Returns true if any one of these differs: total days and days left both equal 1,
                // a non-empty product key, and both expiration dates unset.
                if (TotalTrialDays != 1 || TrialDaysLeft != 1 || string.IsNullOrEmpty(ProductKey) ||
                    !(KeyExpirationDate.Date == DateTime.MaxValue.Date && ExpirationDate.Date == DateTime.MaxValue.Date))
                {
                    return true;
                }

                return false;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Members are released only on an explicit Dispose(). The engine manager is disposed
        /// before the activation manager.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if(!disposing)
            {
                return;
            }

            m_engineActivationManager.Dispose();
            m_activationManager.Dispose();
        }
    }
}
