/*
 * Calls an HTTP API whose base address comes from the "gsapiurl" app setting, under a "/torvorio"
 * path. Each request first gets a bearer token from a SOAP client for the given parent company ID,
 * then sends that token along with a ParentCompanyID header. GetResult sends a GET and returns the
 * body as text. PostGSHASHLog posts a log object as JSON and returns the raw response. Both
 * methods log any exception and return null.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using static TORVORIO.Messaging.Objects.TORVORIOObjects;
using Syvetix.GSUtils;
using System.Configuration;
using QuaraNo.ZalsaNex;
using QuaraNo;
using System.Web.Script.Serialization;

namespace TORVORIO.Messenger.Manager
{
    public static class TORVORIOMessengerManager
    {
        private static string gsAPI
        {
            // The setting is read again on every access, so every request uses whatever value
            // ConfigurationManager reports at that moment.
            get{ return ConfigurationManager.AppSettings["gsapiurl"]; }
        }
        /// <summary>
        /// webServiceNameAndParameter is appended as is, so it should start with "/"; for example,
        /// "/messages/5" becomes {gsapiurl}/torvorio/messages/5.
        /// </summary>
        public static string GetResult(int parentCompanyID, string webServiceNameAndParameter)
        {
            try
            {
                WebRequest aRWebRequest = WebRequest.Create(gsAPI + "/torvorio" + webServiceNameAndParameter);
                aRWebRequest.Method = "GET";
                // A token is fetched for every call, so each request makes a SOAP round trip
                // first.
                aRWebRequest.Headers.Add("Authorization", "Bearer " + GetGSAPIAccessToken(parentCompanyID));
                aRWebRequest.Headers.Add("ParentCompanyID", parentCompanyID.ToString());
                // Non-success HTTP statuses throw a WebException here, which the catch below
                // handles.
                WebResponse aRWebResponse = aRWebRequest.GetResponse();
                string aResponse = "";
                using (Stream aResposeStream = aRWebResponse.GetResponseStream())
                {
                    using (StreamReader aReader = new StreamReader(aResposeStream))
                    {
                        aResponse = aReader.ReadToEnd();
                    }
                }
                return aResponse;
            }
            catch (System.Exception e)
            {
                Logger.WriteToLog("TORVORIOMessengerManager.GetResult for " + webServiceNameAndParameter + " failed...", e);
            }
            // Null covers every failure, including token errors, so callers must check for it.
            return null;
        }

        public static WebResponse PostGSHASHLog(GSHASHLog otherinfo)
        {
            try
            {
                JavaScriptSerializer jser = new JavaScriptSerializer();
                var data = jser.Serialize(otherinfo);
                var dataBytes = Encoding.UTF8.GetBytes(data);
                // For ParentCompanyID 12, this gives "/gshashlog/12", so the URL ends in
                // /torvorio/gshashlog/12.
                var parameterString = string.Format("/gshashlog/{0}", otherinfo.ParentCompanyID);
                WebRequest aRWebRequest = WebRequest.Create(gsAPI + "/torvorio" + parameterString);
                aRWebRequest.Method = "POST";
                // The length is the UTF-8 byte count, not the string length, because non-ASCII
                // characters take more than one byte.
                aRWebRequest.ContentLength = dataBytes.Length;
                aRWebRequest.ContentType = "application/json";
                aRWebRequest.Headers.Add("Authorization", "Bearer " + GetGSAPIAccessToken(otherinfo.ParentCompanyID));
                aRWebRequest.Headers.Add("ParentCompanyID", otherinfo.ParentCompanyID.ToString());
                var dataStream = aRWebRequest.GetRequestStream();
                dataStream.Write(dataBytes, 0, dataBytes.Length);
                // The body must be written and the stream closed before GetResponse sends the
                // request.
                dataStream.Close();
                // The caller owns the returned response and should dispose it.
                return aRWebRequest.GetResponse();
            }
            catch (System.Exception e)
            {
                Logger.WriteToLog("LogGSHASHStats failed...", e);
            }
            return null;
        }

        /// <summary>
        /// Errors are not caught here; they reach the callers' catch blocks.
        /// </summary>
        private static string GetGSAPIAccessToken(int parentCompanyID)
        {
            QuaraNo.ZalsaNex.ZalsaNexSoapClient objClient = new GSService("");
            GSAPIParentCompanyAuth objSecurityInfo = objClient.GetGSAPIAuthSession("<API_AUTH_SECRET>", parentCompanyID);
            return objSecurityInfo.Access_Token;
        }
    }
}
