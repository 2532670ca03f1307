// Stand-in for Google's sign-in (Google.Apis.Auth, UserCredential): the real credential adds the
// user's access token to every HTTP request; the stand-in calendar sends none, so this one adds nothing.
using Google.Apis.Http;

namespace Google.Apis.Auth.OAuth2
{
    /// <summary>
    /// The credential of a signed-in user, given to BaseClientService.Initializer.HttpClientInitializer.
    /// </summary>
    public class UserCredential : IConfigurableHttpClientInitializer
    {
        internal UserCredential()
        {
        }

        public void Initialize(ConfigurableHttpClient httpClient)
        {
        }
    }
}
