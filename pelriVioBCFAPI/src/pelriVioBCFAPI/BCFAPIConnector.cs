using pelriVio.BCF.Entities;
using pelriVio.BCF.Entities.Authentication;
using pelriVio.BCF.EntityExtensions;
using RestSharp;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace pelriVio.BCF;

/// <summary>
///     the connection to one BCF API 2.1 server:
///     checks its version, signs in with the OAuth2 authorization code grant and sends authenticated requests
/// </summary>
internal class BCFAPIConnector : INotifyPropertyChanged
{
    private const string ClientId = "pelriVioBCFAPI";

    // the entities' names (Topic_type) turn into the API's snake_case names (topic_type), enums into camelCase strings
    private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Converters = { new JsonStringEnumConverter(JsonNamingPolicy.CamelCase) }
    };

    private readonly RestClient client;
    private readonly object tokenLock = new object();
    private Token token;
    private Auth auth;
    private CancellationTokenSource authenticationCancellation;

    public BCFAPIConnector(Uri serverBaseURL)
    {
        ServerBaseURL = serverBaseURL;
        client = new RestClient(new RestClientOptions(serverBaseURL) { Timeout = TimeSpan.FromSeconds(30) });

        if (Reconnect())
        {
            token = Token.LoadFromRegistry();
            if (token != null && token.ExpiresIn <= 0)
                RefreshToken();
            HasAuthentication = token != null;
        }
    }

    public Uri ServerBaseURL { get; }

    public bool HasConnection
    {
        get => hasConnection_;
        private set => SetProperty(ref hasConnection_, value, nameof(HasConnection));
    }

    public bool HasAuthentication
    {
        get => hasAuthentication_;
        private set => SetProperty(ref hasAuthentication_, value, nameof(HasAuthentication));
    }

    public bool IsAuthenticationCancelable
    {
        get => isAuthenticationCancelable_;
        private set => SetProperty(ref isAuthenticationCancelable_, value, nameof(IsAuthenticationCancelable));
    }

    /// <summary>
    ///     asks the server again whether it speaks BCF API 2.1
    /// </summary>
    public bool Reconnect()
    {
        var versions = Get<VersionList>("/bcf/versions");
        HasConnection = versions?.Versions?.Any(v => v.Version_id == "2.1") ?? false;
        return HasConnection;
    }

    public bool CanAuthenticateCodeGrant()
    {
        auth = Get<Auth>("/bcf/2.1/auth");
        return auth?.Oauth2_auth_url != null && auth.Oauth2_token_url != null &&
               (auth.Supported_oauth2_flows?.Contains("authorization_code_grant") ?? false);
    }

    /// <summary>
    ///     opens the server's authorization page in the user's browser and waits for the code on a local redirect listener,
    ///     until the code came, the timeout passed or <see cref="CancelAuthentication" /> was called
    /// </summary>
    public void AuthenticateCodeGrant(TimeSpan? timeout)
    {
        if (!CanAuthenticateCodeGrant())
            throw new InvalidOperationException("the server offers no authorization code grant");

        using var cancellation = new CancellationTokenSource();
        if (timeout.HasValue)
            cancellation.CancelAfter(timeout.Value);

        var listener = new HttpListener();
        try
        {
            string redirectUri = $"http://127.0.0.1:{FreePort()}/";
            listener.Prefixes.Add(redirectUri);
            listener.Start();
            var contextTask = listener.GetContextAsync();

            authenticationCancellation = cancellation;
            IsAuthenticationCancelable = true;

            string state = Guid.NewGuid().ToString("N");
            OpenBrowser($"{auth.Oauth2_auth_url}?response_type=code&client_id={ClientId}" +
                        $"&redirect_uri={Uri.EscapeDataString(redirectUri)}&state={state}");

            try
            {
                contextTask.Wait(cancellation.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            var context = contextTask.Result;
            string code = context.Request.QueryString["code"];
            bool isOwnRequest = context.Request.QueryString["state"] == state;

            var page = Encoding.UTF8.GetBytes(code != null && isOwnRequest
                ? "<html><body>Signed in. You may close this window.</body></html>"
                : "<html><body>Sign-in failed.</body></html>");
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(page, 0, page.Length);
            context.Response.Close();

            if (code == null || !isOwnRequest)
                return;

            var newToken = RequestToken(new Tuple<string, string>("grant_type", "authorization_code"),
                new Tuple<string, string>("code", code),
                new Tuple<string, string>("redirect_uri", redirectUri),
                new Tuple<string, string>("client_id", ClientId));
            if (newToken != null)
            {
                newToken.SaveToRegisty();
                lock (tokenLock)
                    token = newToken;
                HasAuthentication = true;
            }
        }
        finally
        {
            authenticationCancellation = null;
            IsAuthenticationCancelable = false;
            listener.Close();
        }
    }

    public void CancelAuthentication()
    {
        authenticationCancellation?.Cancel();
    }

    /// <summary>
    ///     sends a request with the bearer token; failures come back as errors with their status code
    /// </summary>
    public async Task<ResponseModel<T>> TryExecuteAuthenticated<T>(string url, Method method = Method.Get,
        object body = null, params Tuple<string, object>[] parameters)
    {
        var ret = new ResponseModel<T>();

        Token currentToken;
        lock (tokenLock)
        {
            if (token != null && token.ExpiresIn <= 0)
                RefreshToken();
            currentToken = token;
        }

        if (currentToken == null)
        {
            ret.Errors.Add(new Error { StatusCode = HttpStatusCode.Unauthorized, Message = "user is not authenticated" });
            return ret;
        }

        var request = new RestRequest(url, method);
        request.AddHeader("Authorization", $"Bearer {currentToken.AccessToken}");
        foreach (var parameter in parameters)
            request.AddQueryParameter(parameter.Item1, parameter.Item2?.ToString());

        if (body is BinaryFile binaryFile)
            request.AddParameter(new BodyParameter("", binaryFile.Data, ContentType.Binary, DataFormat.Binary));
        else if (body is byte[] bytes)
            request.AddParameter(new BodyParameter("", bytes, ContentType.Binary, DataFormat.Binary));
        else if (body != null)
            request.AddStringBody(JsonSerializer.Serialize(body, body.GetType(), jsonOptions), ContentType.Json);

        try
        {
            var response = await client.ExecuteAsync(request);
            if (!response.IsSuccessful)
            {
                ret.Errors.Add(ToError(response));
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                    DropToken(currentToken);
            }
            else if (typeof(T) == typeof(BinaryFile))
                ret.Data = new BinaryFileDeserializer().Deserialize<T>(response);
            else if (!string.IsNullOrEmpty(response.Content))
                ret.Data = JsonSerializer.Deserialize<T>(response.Content, jsonOptions);
        }
        catch (Exception e)
        {
            ret.Errors.Add(new Error { Message = e.Message });
        }

        return ret;
    }

    #region private methods

    private T Get<T>(string url) where T : class => Get<T>(new RestRequest(url));

    private T Get<T>(RestRequest request) where T : class
    {
        try
        {
            var response = client.Execute(request);
            return response.IsSuccessful ? JsonSerializer.Deserialize<T>(response.Content, jsonOptions) : null;
        }
        catch (Exception)
        {
            return null;
        }
    }

    private void RefreshToken()
    {
        Token refreshedToken = null;
        if (token?.RefreshToken != null && (auth != null || CanAuthenticateCodeGrant()))
            refreshedToken = RequestToken(new Tuple<string, string>("grant_type", "refresh_token"),
                new Tuple<string, string>("refresh_token", token.RefreshToken),
                new Tuple<string, string>("client_id", ClientId));

        if (refreshedToken != null)
        {
            refreshedToken.SaveToRegisty();
            token = refreshedToken;
        }
        else
        {
            Token.ClearRegistry();
            token = null;
            HasAuthentication = false;
        }
    }

    private Token RequestToken(params Tuple<string, string>[] form)
    {
        var request = new RestRequest(auth.Oauth2_token_url, Method.Post);
        foreach (var field in form)
            request.AddParameter(field.Item1, field.Item2);

        var response = Get<TokenResponse>(request);
        if (response?.Access_token == null)
            return null;

        return new Token
        {
            AccessToken = response.Access_token,
            TokenType = response.Token_type,
            ExpiresIn = response.Expires_in,
            RefreshToken = response.Refresh_token
        };
    }

    private void DropToken(Token rejectedToken)
    {
        lock (tokenLock)
        {
            if (token != rejectedToken)
                return;
            token = null;
        }

        Token.ClearRegistry();
        HasAuthentication = false;
    }

    private static Error ToError(RestResponse response)
    {
        Error error = null;
        try
        {
            if (!string.IsNullOrEmpty(response.Content) && (response.ContentType?.Contains("json") ?? false))
                error = JsonSerializer.Deserialize<Error>(response.Content, jsonOptions);
        }
        catch (JsonException)
        {
        }

        error ??= new Error();
        error.StatusCode = response.StatusCode == 0 ? null : response.StatusCode;
        error.Message ??= response.ErrorMessage ?? response.StatusDescription;
        return error;
    }

    private static void OpenBrowser(string url)
    {
        // the address comes from the server: only a web address goes to the browser, escaped, so it names no other handler or program
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
            throw new InvalidOperationException("the server's authorization address is no web address");

        // Mono's shell execute does not hand URLs to the desktop's browser: ask xdg-open directly there
        if (Environment.OSVersion.Platform == PlatformID.Unix)
            Process.Start(new ProcessStartInfo("xdg-open", $"\"{uri.AbsoluteUri}\"") { UseShellExecute = false });
        else
            Process.Start(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private void SetProperty(ref bool field, bool value, string propertyName)
    {
        if (field == value)
            return;
        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region server answers

    private class VersionList
    {
        public List<Version> Versions { get; set; }
    }

    private class Version
    {
        public string Version_id { get; set; }
    }

    private class Auth
    {
        public string Oauth2_auth_url { get; set; }
        public string Oauth2_token_url { get; set; }
        public List<string> Supported_oauth2_flows { get; set; }
    }

    private class TokenResponse
    {
        public string Access_token { get; set; }
        public string Token_type { get; set; }
        public int Expires_in { get; set; }
        public string Refresh_token { get; set; }
    }

    #endregion

    public event PropertyChangedEventHandler PropertyChanged;

    private bool hasConnection_;
    private bool hasAuthentication_;
    private bool isAuthenticationCancelable_;
}
