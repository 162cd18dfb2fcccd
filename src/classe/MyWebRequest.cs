using System;
using System.Text;
using System.Net;
using System.IO;

namespace efinanceira.classe
{
    public class MyWebRequest
    {
        private WebRequest request;
        private Stream dataStream;
        private String status;
        public String Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }



        /// <summary>
        /// Constructor that takes the url to make requests to
        /// </summary>
        /// <param name="url">Url used for making requests</param>
        public MyWebRequest(String url)
        {
            this.request = WebRequest.Create(url);
        }


        /// <summary>
        /// Constructor to create the web request with a given url and method request.
        /// </summary>
        /// <param name="url">Url to make request to</param>
        /// <param name="method">GET, POST, and PUT are values that can be passed in</param>
        public MyWebRequest(String url, String method)
            : this(url)
        {
            if (method.Equals("GET") || method.Equals("POST") || method.Equals("PUT"))
            {
                this.request.Method = method;
            }
            else
            {
                throw new Exception("Invalid Method Type");
            }
        }


        /// <summary>
        /// Constructor which takes the url, method request, and data that will be passed to the web request is
        /// a method that accepts data is being called (POST, PUT)
        /// </summary>
        /// <param name="url">Url to make the web request to</param>
        /// <param name="method">GET, POST, and PUT are values that can be passed in</param>
        /// <param name="data">Data to attach for the methods that send data</param>
        public MyWebRequest(String url, String method, String data)
            : this(url, method)
        {
            String requestXML = data;

            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(requestXML);

            this.request.ContentType = "application/json";
            this.request.ContentLength = byteArray.Length;
            this.dataStream = request.GetRequestStream();
            try
            {
                this.dataStream.Write(byteArray, 0, byteArray.Length);
            }
            finally
            {
                this.dataStream.Close();
            }
        }


        /// <summary>
        /// Gets the response content after a request is called
        /// </summary>
        /// <returns></returns>
        public String GetResponse()
        {
            // Get the response.
            WebResponse response = request.GetResponse();
            StreamReader reader = null;
            try
            {
                // Display the status.
                Status = ((HttpWebResponse)response).StatusDescription;
                // Get the stream containing content returned by the server.
                dataStream = response.GetResponseStream();
                // Open the stream using a StreamReader for easy access.
                reader = new StreamReader(dataStream);
                // Read the content.
                String strReturnedJSON = reader.ReadToEnd();

                return strReturnedJSON;
            }
            finally
            {
                // Clean up the streams.
                if (reader != null) reader.Close();
                if (dataStream != null) dataStream.Close();
                response.Close();
            }

        }


    }
}
