/*
 * Fetches an activation verdict from a web service and exposes its fields as strings. The
 * constructor does all the work in order. First, CheckServer builds a query URL from the product
 * id and the URL-encoded unlock code, hardware id and build, sends a GET request, and returns the
 * whole body as one string. Then LoadFromXml copies the text of recognized child elements of a
 * ResponseInfo root into the backing fields. Network and parse exceptions are not caught here, so
 * a caller gets either a loaded object or an exception.
 */
using System.Linq;
using System.Net;
using System.IO;
using System.Xml;
using System.Text;

namespace SelsaRen.Log
{
    internal class ActivationResponse
    {
        // XML element names
        private static string ROOT_TAG = "ResponseInfo";
        /// <summary>
        /// These names are matched exactly and case-sensitively against child element names in
        /// LoadFromXml, so an element spelled differently is ignored.
        /// </summary>
        private static string PRODUCT_ID_TAG = "ProductId";
        private static string UNLOCK_CODE_TAG = "UnlockCode";
        private static string HARDWARE_ID_TAG = "HardwareId";
        private static string ACTIVATION_CODE_TAG = "ActivationCode";
        private static string REASON_CODE_TAG = "ReasonCode";
        private static string REASON_TAG = "Reason";
        private static string REACTIVATION_TAG = "Reactivation";
        private static string EXPLANATION_TAG = "Explanation";
        private static string RESOLUTION_TAG = "Resolution";
        
        /// <summary>
        /// Each field starts empty, so an element absent from the response reads back as an empty
        /// string, never null.
        /// </summary>
        private string m_productId = string.Empty;
        private string m_unlockCode = string.Empty;
        private string m_hardwareId = string.Empty;
        private string m_activationCode = string.Empty;
        private string m_reasonCode = string.Empty;
        private string m_reason = string.Empty;
        private string m_reactivation = string.Empty;
        private string m_explanation = string.Empty;
        private string m_resolution = string.Empty;
        
        #region Constructors

        /// <summary>
        /// Perfoms request for contacting activation web service, and parses
        /// all values required for automatic remote activation.
        /// </summary>
        /// <param name="productId">Product's name</param>
        /// <param name="unlockCode">Entered unlock code</param>
        /// <param name="hardwareId">Hardware ID that identifies current device uniquely</param>
        /// <param name="majorBuild">Product's major build, for ex. "12.0.0.4"</param>
        public ActivationResponse(long productId, string unlockCode, string hardwareId, string majorBuild)
        {
            // ActivationManager.ActivateAutomatically passes its productKey here as unlockCode. A
            // WebException from the request propagates out of the constructor, and that caller
            // catches it. An empty or malformed body makes LoadXml throw an XmlException instead.
            string responseXML = CheckServer(productId, unlockCode, hardwareId, majorBuild);
            LoadFromXml(responseXML);
        }
        #endregion

        /// <summary>
        /// Only seven of the nine values appear, since Explanation and Resolution are left out. The
        /// activation code is bracketed so that leading or trailing spaces in it stay visible.
        /// </summary>
        public override string ToString()
        {
            StringBuilder info = new StringBuilder();

            info.AppendFormat("productId = {0};", m_productId);
            info.AppendFormat("unlockCode = {0};", m_unlockCode);
            info.AppendFormat("hardwareId = {0};", m_hardwareId);
            info.AppendFormat("activationCode = [{0}];", m_activationCode);
            info.AppendFormat("reasonCode = {0};", m_reasonCode);
            info.AppendFormat("reason = {0};", m_reason);
            info.AppendFormat("reactivation = {0};", m_reactivation);

            return info.ToString();
        }
        #region Properties

        public string ProductId
        {
            get { return m_productId; }
            set { m_productId = value; }
        }
        public string UnlockCode
        {
            get { return m_unlockCode; }
            set { m_unlockCode = value; }
        }
        public string HardwareId
        {
            get { return m_hardwareId; }
            set { m_hardwareId = value; }
        }
        public string ActivationCode
        {
            get { return m_activationCode; }
            set { m_activationCode = value; }
        }
        public string ReasonCode
        {
            get { return m_reasonCode; }
            set { m_reasonCode = value; }
        }
        public string Reason
        {
            get { return m_reason; }
            set { m_reason = value; }
        }
        public string Reactivation
        {
            get { return m_reactivation; }
            set { m_reactivation = value; }
        }
        public string Explanation
        {
            get { return m_explanation; }
            set { m_explanation = value; }
        }
        public string Resolution
        {
            get { return m_resolution; }
            set { m_resolution = value; }
        }
        #endregion

        /// <summary>
        /// Performs request for contacting activation web service, and parses
        /// all values required for automatic remote activation.
        /// </summary>
        /// <param name="productId">Product's name</param>
        /// <param name="unlockCode">Entered unlock code</param>
        /// <param name="hardwareId">Hardware ID that identifies current device uniquely</param>
        /// <param name="majorBuild">Product's major build, for ex. "12.0.0.4"</param>
        private string CheckServer(long productId, string unlockCode, string hardwareId, string majorBuild)
        {
            var responseInfo = string.Empty;

            //Create URL for automatic remote activation
            var wrStr = string.Format("http://www.vendor.example/activation/automatic/?productid={0}&unlockcode={1}&hdid={2}&majorbuild={3}",
                                      productId, GlobalFunctions.WebEncodeString(unlockCode), GlobalFunctions.WebEncodeString(hardwareId), GlobalFunctions.WebEncodeString(majorBuild));

            // WebRequest.Create picks the request type from the URL scheme. The as cast yields
            // null rather than throwing when it is not an HTTP request, and the check below turns
            // that null into a LogException.
            HttpWebRequest webRequest = WebRequest.Create(wrStr) as HttpWebRequest;

            if (webRequest == null)
            {
                throw new LogException("Returned URL request is of invalid type.");
            }

            // GetResponse throws WebException for connection failures and for non-success HTTP
            // status codes, so reaching the next line means the server answered successfully.
            HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse;

            if (webResponse == null)
            {
                throw new LogException("Returned URL response is of invalid type.");
            }

            // The body is decoded as UTF-8, whatever charset the server declares.
            using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.GetEncoding("utf-8")))
            {
                // Lines are appended with no separator, so line breaks are dropped. A line
                // '<ResponseInfo>' followed by '<Reason>Bad key</Reason>' becomes
                // '<ResponseInfo><Reason>Bad key</Reason>'. An empty body leaves an empty string.
                var str = sr.ReadLine();
                var sb = new StringBuilder();

                if (str != null)
                {
                    do
                    {
                        sb.Append(str);
                        str = sr.ReadLine();
                    } while (str != null);
                }

                responseInfo = sb.ToString();
                sr.Close();
            }

            webResponse.Close();
            return responseInfo;
        }

        /// <summary>
        /// Parses all element values and stores them to appropriate variables.
        /// </summary>
        /// <param name="responseXml"></param>
        private void LoadFromXml(string responseXml)
        {
            XmlDocument responseXmlDocument = new XmlDocument();
            // With no resolver, DTDs or external entities referenced by the response are not
            // fetched while loading.
            responseXmlDocument.XmlResolver = null;

            //Load web response XML, and retrieve activation information contained
            responseXmlDocument.LoadXml(responseXml);
            XmlNode xmlRoot = responseXmlDocument.DocumentElement;

            if (xmlRoot != null)
            {
                // A root with any other name leaves every field empty. ReasonCode is then an empty
                // string, which ActivateAutomatically does not treat as success because it only
                // accepts "0".
                if (ROOT_TAG == xmlRoot.Name)
                {
                    //Iterate through child nodes
                    foreach (XmlNode childNodes in xmlRoot.ChildNodes)
                    {
                        // Only direct children of the root are examined. Unlisted names are
                        // skipped, and when a name repeats, the last occurrence wins. InnerText
                        // joins all nested text, so <ReasonCode>0</ReasonCode> yields "0".
                        if (PRODUCT_ID_TAG == childNodes.Name)
                        {
                            m_productId = childNodes.InnerText;
                        }
                        else if (UNLOCK_CODE_TAG == childNodes.Name)
                        {
                            m_unlockCode = childNodes.InnerText;
                        }
                        else if (HARDWARE_ID_TAG == childNodes.Name)
                        {
                            m_hardwareId = childNodes.InnerText;
                        }
                        else if (ACTIVATION_CODE_TAG == childNodes.Name)
                        {
                            m_activationCode = childNodes.InnerText;
                        }
                        else if (REASON_CODE_TAG == childNodes.Name)
                        {
                            m_reasonCode = childNodes.InnerText;
                        }
                        else if (REASON_TAG == childNodes.Name)
                        {
                            m_reason = childNodes.InnerText;
                        }
                        else if (REACTIVATION_TAG == childNodes.Name)
                        {
                            m_reactivation = childNodes.InnerText;
                        }
                        else if (EXPLANATION_TAG == childNodes.Name)
                        {
                            m_explanation = childNodes.InnerText;
                        }
                        else if (RESOLUTION_TAG == childNodes.Name)
                        {
                            m_resolution = childNodes.InnerText;
                        }
                    }
                }
            }
        }
    }
}
