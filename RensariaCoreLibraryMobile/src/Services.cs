namespace Rensaria.CoreLibrary.Mobile
{
    using System.IO;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Summary description for Services
    /// </summary>
    public static class Services
    {
        #region Methods

        /// <summary>
        /// Callservices the specified URI.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="webmethodname">The webmethodname.</param>
        /// <param name="methodparams">The methodparams.</param>
        /// <returns></returns>
        public static string callservice(string uri, string webmethodname, string methodparams)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri + "/" + webmethodname);

            var encoding = new UTF8Encoding();

            var bytes = encoding.GetBytes(methodparams);

            request.ContentType = "application/x-www-form-urlencoded";

            // Set the Method property of the request to POST.  
            request.Method = "POST";

            // Set the ContentLength property of the request.  
            request.ContentLength = bytes.Length;

            // Get the stream used to send content to the server.  
            using var requestStream = request.GetRequestStream();

            // Write content  
            requestStream.Write(bytes, 0, bytes.Length);

            // Close the Stream  
            requestStream.Close();

            // Get the response.  
            using var response = (HttpWebResponse)request.GetResponse();

            // Get the stream containing all content returned by the requested server.  
            var dataStream = response.GetResponseStream();

            // Open the stream using a StreamReader for easy access.  
            using var reader = new StreamReader(dataStream, Encoding.UTF8);

            // Read content fully upto the end of the Stream.  
            string responseText = reader.ReadToEnd();

            // Cleanup the streams and the response.  
            response.Close();
            reader.Close();

            // Return the text returned by the server.  
            return responseText;
        }

        #endregion
    }

}
