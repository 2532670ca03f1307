// Stand-in for Google's sign-in (Google.Apis.Auth, GoogleWebAuthorizationBroker): the real broker opens
// a browser for the user's consent and fetches a token from Google; this one grants at once, without
// any network, and stores no token.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Util.Store;

namespace Google.Apis.Auth.OAuth2
{
    /// <summary>
    /// Signs a user in for the given scopes.
    /// </summary>
    public static class GoogleWebAuthorizationBroker
    {
        public static Task<UserCredential> AuthorizeAsync(ClientSecrets clientSecrets, IEnumerable<string> scopes, string user,
            CancellationToken taskCancellationToken, IDataStore dataStore = null)
        {
            taskCancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(new UserCredential());
        }
    }
}
