// Stand-in for Google's sign-in (Google.Apis.Auth, GoogleClientSecrets and ClientSecrets): reads the
// client id JSON ("installed" or "web" client) as the real one does.
using System;
using System.IO;
using Newtonsoft.Json;

namespace Google.Apis.Auth.OAuth2
{
    /// <summary>
    /// The content of a client id JSON file.
    /// </summary>
    public class GoogleClientSecrets
    {
        [JsonProperty("installed")]
        private ClientSecrets Installed { get; set; }

        [JsonProperty("web")]
        private ClientSecrets Web { get; set; }

        /// <summary>
        /// The secrets of the installed client, else of the web client.
        /// </summary>
        public ClientSecrets Secrets
        {
            get
            {
                if (Installed == null && Web == null)
                {
                    throw new InvalidOperationException("At least one client secrets (Installed or Web) should be set");
                }
                return Installed ?? Web;
            }
        }

        public static GoogleClientSecrets Load(Stream stream)
        {
            return new JsonSerializer().Deserialize<GoogleClientSecrets>(new JsonTextReader(new StreamReader(stream)));
        }
    }

    /// <summary>
    /// Id and secret of an OAuth client.
    /// </summary>
    public class ClientSecrets
    {
        [JsonProperty("client_id")]
        public string ClientId { get; set; }

        [JsonProperty("client_secret")]
        public string ClientSecret { get; set; }
    }
}
