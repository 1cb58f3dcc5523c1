// Replacement for the LinqToTwitter library (not served by NuGet here): only what RallaVex's
// TwitterActivity calls. Application-only authorization and the user timeline query, sent to
// https://api.twitter.com/ or to the address in the LINQTOTWITTER_BASE_URL environment variable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace LinqToTwitter;

/// <summary>
/// Only User exists here, and StatusProvider throws NotSupportedException for any other Type.
/// LinqToTwitter's StatusType also covers other timelines, such as Home and Mentions.
/// </summary>
public enum StatusType { User }

public class Status
{
    public StatusType Type { get; set; }
    public string ScreenName { get; set; }
    public string Text { get; set; }
    public ulong StatusID { get; set; }
}

public class InMemoryCredentialStore
{
    public string ConsumerKey { get; set; }
    public string ConsumerSecret { get; set; }
}

public class ApplicationOnlyAuthorizer
{
    static readonly HttpClient Http = new();
    public InMemoryCredentialStore CredentialStore { get; set; }
    internal string BearerToken { get; private set; }

    /// <summary>Gets a bearer token for the consumer key and secret (client credentials grant).</summary>
    public async Task AuthorizeAsync()
    {
        var basic = Uri.EscapeDataString(CredentialStore.ConsumerKey) + ":" + Uri.EscapeDataString(CredentialStore.ConsumerSecret);
        using var res = await Send(HttpMethod.Post, "oauth2/token", new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(basic))),
            new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "client_credentials" }), async: true);
        using var doc = JsonDocument.Parse(await res.Content.ReadAsStringAsync());
        BearerToken = doc.RootElement.GetProperty("access_token").GetString();
    }

    internal async Task<HttpResponseMessage> Send(HttpMethod method, string relative, AuthenticationHeaderValue auth, HttpContent content = null, bool async = false)
    {
        var baseUrl = Environment.GetEnvironmentVariable("LINQTOTWITTER_BASE_URL") is { Length: > 0 } u ? u.TrimEnd('/') + "/" : "https://api.twitter.com/";
        var req = new HttpRequestMessage(method, new Uri(new Uri(baseUrl), relative)) { Content = content };
        req.Headers.Authorization = auth;
        var res = async ? await Http.SendAsync(req) : Http.Send(req);
        // EnsureSuccessStatusCode makes every reply that is not a success status throw
        // HttpRequestException. LinqToTwitter reports failed requests as TwitterQueryException
        // instead.
        return res.EnsureSuccessStatusCode();
    }
}

public class TwitterContext(ApplicationOnlyAuthorizer authorizer)
{
    public IQueryable<Status> Status { get; } = new Query<Status>(new StatusProvider(authorizer), null);
}

class Query<T>(IQueryProvider provider, Expression expression) : IOrderedQueryable<T>
{
    public Type ElementType => typeof(T);
    public Expression Expression { get; } = expression ?? Expression.Constant(null, typeof(IQueryable<T>));
    public IQueryProvider Provider => provider;
    public IEnumerator<T> GetEnumerator() => provider.Execute<IEnumerable<T>>(Expression).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>
/// Reads Type and ScreenName from the Where, gets that user's timeline, and runs the whole query
/// over the statuses read with LINQ to Objects.
/// </summary>
class StatusProvider(ApplicationOnlyAuthorizer authorizer) : ExpressionVisitor, IQueryProvider
{
    readonly Dictionary<string, object> where = new();
    IQueryable<Status> source;

    public IQueryable<T> CreateQuery<T>(Expression e) => new Query<T>(this, e);
    public IQueryable CreateQuery(Expression e) => (IQueryable)Execute(e);
    public T Execute<T>(Expression e) => (T)Execute(e);

    public object Execute(Expression e)
    {
        lock (where)
        {
            where.Clear(); source = null;
            Visit(e);
            if (!where.TryGetValue("Type", out var type) || (StatusType)Convert.ToInt32(type) != StatusType.User)
                throw new NotSupportedException("Only StatusType.User queries are supported.");
            var name = where.GetValueOrDefault("ScreenName") as string;
            using var res = authorizer.Send(HttpMethod.Get, "1.1/statuses/user_timeline.json" + (name == null ? "" : "?screen_name=" + Uri.EscapeDataString(name)),
                new AuthenticationHeaderValue("Bearer", authorizer.BearerToken)).GetAwaiter().GetResult();
            using var doc = JsonDocument.Parse(res.Content.ReadAsStream());
            source = doc.RootElement.EnumerateArray().Select(s => new Status
            {
                Type = StatusType.User,
                ScreenName = s.TryGetProperty("user", out var user) ? user.GetProperty("screen_name").GetString() : name,
                Text = s.GetProperty("text").GetString(),
                StatusID = s.GetProperty("id").GetUInt64(),
            }).ToList().AsQueryable();
            return Expression.Lambda(Visit(e)).Compile().DynamicInvoke();
        }
    }

    protected override Expression VisitConstant(ConstantExpression c) =>
        source != null && c.Value == null && c.Type == typeof(IQueryable<Status>) ? Expression.Constant(source, c.Type) : c;

    protected override Expression VisitBinary(BinaryExpression b)
    {
        if (source == null && b.NodeType == ExpressionType.Equal) { Take(b.Left, b.Right); Take(b.Right, b.Left); }
        return base.VisitBinary(b);
    }

    void Take(Expression member, Expression value)
    {
        if (Strip(member) is MemberExpression { Expression: ParameterExpression p } m && p.Type == typeof(Status) && Strip(value) is not MemberExpression { Expression: ParameterExpression })
            where[m.Member.Name] = Expression.Lambda(Expression.Convert(Strip(value), typeof(object))).Compile().DynamicInvoke();
    }

    static Expression Strip(Expression e) => e is UnaryExpression { NodeType: ExpressionType.Convert } u ? Strip(u.Operand) : e;
}
