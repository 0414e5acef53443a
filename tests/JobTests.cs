/*
 * Drives the web handlers end to end against a fresh database for each test, switching the
 * signed-in platform by editing PlatId in the loaded configuration. Helpers chain the setup:
 * Register signs in and submits a platform, Domain registers a trust center and approves others,
 * Send and Accept drive the relation handshake, and Messages reads the data-exchange log written
 * for the test. Parallel runs are off for the assembly, as every test shares the configuration
 * SignIn edits.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Net;
using System.Reflection;
using System.Web;
using Dapper;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Services.TrustManagement.DistributedServices.DTO;
using VALRELIO.Services.TrustManagement.WebSite.ajax;
using VALRELIO.Services.TrustManagement.WebSite.Services.TrustCenter.ajax;
using VALRELIO.Services.TrustManagement.WebSite.WebService.Trust;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALRELIO.Services.TrustManagement.Tests
{
    /// <summary>
    /// The jobs through their handlers, on a database of each test's own; platform 1 is the trust center.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own directory.
        /// </summary>
        private readonly string dataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private static readonly Configuration testConfig;

        static JobTests()
        {
            // System.Web takes the configuration over on its first use, for a hosted site; outside a host the tests
            // keep their own, Tests.dll.config, which is the site's Web.config, and sign in by changing its PlatId.
            FieldInfo configSystemField = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            // Keeps the configuration the tests loaded before System.Web replaces the config
            // system.
            object configSystem = configSystemField.GetValue(null);
            testConfig = (Configuration)configSystem.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(configSystem);
            // Creating a request is enough to make System.Web install its own config system; the
            // next line puts the saved one back.
            new HttpRequest("", "http://localhost/", "");
            configSystemField.SetValue(null, configSystem);
        }

        public JobTests()
        {
            Directory.CreateDirectory(dataDirectory);
            // The exchange log is written under DataDirectory, so Messages sees only this test's
            // lines.
            AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);
            using (DbConnection connection = ServiceFactory.CreateConnection())
            {
                // schema.sql must be in the working directory; it runs on each new database.
                connection.Execute(File.ReadAllText("schema.sql"));
            }
            // Tests start signed in as platform 1, the trust center.
            SignIn(1);
        }

        private static void SignIn(int platId)
        {
            // Changes the value in memory only; the gate reads PlatId anew on each access.
            testConfig.AppSettings.Settings["PlatId"].Value = platId.ToString();
        }

        private static string Call(IHttpHandler handler, string query, string form = null)
        {
            StringWriter output = new StringWriter();
            // The query string goes into the request, and everything the handler writes lands in
            // output.
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/", query), new HttpResponse(output));
            if (form != null)
            {
                // Form is read-only once built; clearing the internal flag lets the parsed fields
                // be added.
                typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(context.Request.Form, false);
                context.Request.Form.Add(HttpUtility.ParseQueryString(form));
            }
            handler.ProcessRequest(context);
            return output.ToString();
        }

        private static string Register(int platId, bool trustCenter = false)
        {
            SignIn(platId);
            return Call(new PlatformSubmit(), "", "PlatformID=0&PlatformCode=" + platId + "&PlatformName=P" + platId + "&PlatformInternet=http://p" + platId
                + ".example/&TrustCenterWebSite=http://center.example/" + (trustCenter ? "&IsTrustCenter=on" : ""));
        }

        /// <summary>
        /// The trust center 1 and the platforms that it approved; signed in as 2.
        /// </summary>
        private static void Domain(params int[] approved)
        {
            Register(1, true);
            foreach (int platId in approved)
            {
                Register(platId);
            }
            SignIn(1);
            // ids are PlatformIDs, which match the codes only because each database is fresh and
            // platforms register as 1, 2, 3 in that order. Domain() sends an empty ids list.
            Call(new JoinTrustCenter(), "ids=" + string.Join(",", approved));
            SignIn(2);
        }

        private static string Send(int from, int to)
        {
            SignIn(from);
            return Call(new SendTrustRequest(), "platID=" + to);
        }

        private static string Accept(int by, int from)
        {
            SignIn(by);
            return Call(new AcceptTrustCenterRequest(), "platID=" + from);
        }

        private string[] Messages()
        {
            // ReadAllLines throws if no message has been logged yet.
            return File.ReadAllLines(Path.Combine(dataDirectory, "DataExchange.log"));
        }

        [Fact]
        public void Register_shows_the_local_platform_and_refuses_a_code_already_taken()
        {
            // Before registering, the local platform is expected with the signed-in code and a
            // default name.
            Assert.Contains("\"PlatformCode\":\"1\",\"PlatformName\":\"平台一\"", Call(new GetLocalPlatform(), ""));
            Assert.Equal("{success:true,msg:'成功'}", Register(1));
            Assert.Contains("\"PlatformID\":1,\"PlatformCode\":\"1\",\"PlatformName\":\"P1\"", Call(new GetLocalPlatform(), ""));
            // PlatformID 1 updates the row just inserted.
            Assert.Equal("{success:true,msg:'成功'}", Call(new PlatformSubmit(), "", "PlatformID=1&PlatformCode=1&PlatformName=New"));
            Assert.Contains("\"PlatformName\":\"New\"", Call(new GetLocalPlatform(), ""));
            SignIn(2);
            // As platform 2, inserting code 1 is refused because platform 1 holds it.
            Assert.Equal("{success:false,msg:'失败'}", Call(new PlatformSubmit(), "", "PlatformID=0&PlatformCode=1"));
            Assert.Equal("{success:true,msg:'成功'}", Register(2));
            // Updating platform 2's own row to code 1 is refused for the same reason.
            Assert.Equal("{success:false,msg:'失败'}", Call(new PlatformSubmit(), "", "PlatformID=2&PlatformCode=1"));
        }

        [Fact]
        public void TrustCenterUrl_is_own_address_for_the_trust_center_else_its_site()
        {
            Domain(2);
            Assert.Equal("http://center.example/", Call(new GetTrustCenterUrl(), ""));
            SignIn(1);
            // The center answers with its own PlatformInternet.
            Assert.Equal("http://p1.example/", Call(new GetTrustCenterUrl(), ""));
        }

        [Fact]
        public void Ping_answers_by_whether_the_address_responds()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18080/");
            listener.Start();
            // Answers one request only, which is all the first ping needs.
            listener.BeginGetContext(r => listener.EndGetContext(r).Response.Close(), null);
            Assert.Equal("连接成功", Call(new PingTrustCenter(), "url=http://127.0.0.1:18080/"));
            listener.Close();
            // With the listener closed, the same address fails.
            Assert.Equal("地址不正确，请与管理员联系", Call(new PingTrustCenter(), "url=http://127.0.0.1:18080/"));
        }

        [Fact]
        public void TrustCenter_lists_the_others_and_approves_only_known_ids()
        {
            Register(1, true);
            Register(2);
            SignIn(1);
            // Platform 9 does not exist, so one row of two is updated and the call reports
            // failure.
            Assert.Equal("加入互信中心失败", Call(new JoinTrustCenter(), "ids=2,9"));
            Assert.Equal("加入互信中心成功", Call(new JoinTrustCenter(), "ids=2"));
            string all = Call(new GetAllPlatform(), "");
            // Platform 1, the one signed in, is left out, leaving one platform.
            Assert.StartsWith("{total:1,root:[{\"PlatformID\":2,", all);
            Assert.Contains("\"IsAgree\":true", all);
        }

        [Fact]
        public void TrustCenter_lists_the_relations_of_a_code()
        {
            Domain(2, 3);
            Send(2, 3);
            SignIn(1);
            // RelationID 1 is the first row of a fresh table; code 3 finds the relation as the
            // replying side.
            Assert.Equal("{total:1,root:[{\"RelationID\":1,\"RequestPlatformCode\":\"2\",\"RequestPlatformName\":\"P2\",\"ReplayPlatformCode\":\"3\",\"ReplayPlatformName\":\"P3\",\"RelationState\":1}]}",
                Call(new GetTrustCenterPlatRelation(), "code=3"));
            // The center has no relations of its own.
            Assert.Equal("{total:0,root:[]}", Call(new GetTrustCenterPlatRelation(), "code=1"));
        }

        [Fact]
        public void Sync_only_for_an_approved_member()
        {
            // Only the center exists; platform 2 then registers without being approved.
            Domain();
            Register(2);
            Assert.Equal("互信中心未批准本平台加入互信中心", Call(new SyncPlatform(), ""));
            SignIn(1);
            Assert.Equal("本平台为互信中心不要同步", Call(new SyncPlatform(), ""));
            Call(new JoinTrustCenter(), "ids=2");
            SignIn(2);
            Assert.Equal("同步完毕", Call(new SyncPlatform(), ""));
            // The keys come from the codes via PlatformkeyID; the trailing space is where the stub
            // appends a null host.
            Assert.Equal(new[] { "{\"OpType\":\"SyncPlatform\",\"FromPlatformkeyID\":2,\"ToPlatformkeyID\":1} " }, Messages());
        }

        [Fact]
        public void Send_only_to_an_approved_platform_without_a_relation()
        {
            Domain(2, 3);
            Register(4);
            const string refused = "发起互信请求失败,请查看目标平台是否已经同步";
            // Refused in turn for an unknown code, an unapproved platform, a repeated request and
            // a reverse request against an existing relation.
            Assert.Equal(refused, Send(2, 9));
            Assert.Equal(refused, Send(2, 4));
            Assert.Equal("发起互信请求成功", Send(2, 3));
            Assert.Equal(refused, Send(2, 3));
            Assert.Equal(refused, Send(3, 2));
        }

        [Fact]
        public void Accept_only_a_request_sent_to_this_platform()
        {
            Domain(2, 3);
            // No request exists yet.
            Assert.Equal("接受请求失败", Accept(3, 2));
            Send(2, 3);
            // The requester cannot accept its own request.
            Assert.Equal("接受请求失败", Accept(2, 3));
            Assert.Equal("接受请求成功", Accept(3, 2));
            // The relation is already trusted, so no Request row is left to update.
            Assert.Equal("接受请求失败", Accept(3, 2));
        }

        [Fact]
        public void Relations_are_filtered_by_state()
        {
            Domain(2, 3, 4);
            Send(2, 3);
            Accept(3, 2);
            Send(4, 2);
            SignIn(2);
            // From 2's side, 4's pending request has state 1 and the trusted relation with 3 has
            // state 3; with no state given, both are listed.
            Assert.Contains("{total:1,root:[{\"PlatformCode\":\"4\"", Call(new GetLocalAllPlatform(), "state=1"));
            Assert.Contains("{total:1,root:[{\"PlatformCode\":\"3\",\"PlatformName\":\"P3\",\"PlatformInternet\":\"http://p3.example/\"", Call(new GetLocalAllPlatform(), "state=3"));
            Assert.StartsWith("{total:2,", Call(new GetLocalAllPlatform(), ""));
            SignIn(1);
            // The center is in no relation.
            Assert.Equal("{total:0,root:[]}", Call(new GetLocalAllPlatform(), "state=3"));
        }

        [Fact]
        public void RelieveTrust_removes_the_relation_and_tells_both_platforms()
        {
            Domain(2, 3);
            Send(2, 3);
            Accept(3, 2);
            SignIn(2);
            Assert.Equal("解除互信请求成功", Call(new RelieveTrust(), "platID=3"));
            // Both sides are told: the second message goes the other way and carries the host
            // p3.example.
            Assert.Equal(new[]
            {
                "{\"OpType\":\"RelieveTrust\",\"FromPlatformkeyID\":2,\"ToPlatformkeyID\":3} ",
                "{\"OpType\":\"RelieveTrust\",\"FromPlatformkeyID\":3,\"ToPlatformkeyID\":2} p3.example"
            }, Messages());
            // -1 is All, so no relation of any state remains.
            Assert.Equal("{total:0,root:[]}", Call(new GetLocalAllPlatform(), "state=-1"));
            // Nothing is left to delete.
            Assert.Equal("解除互信请求失败", Call(new RelieveTrust(), "platID=3"));
        }

        [Fact]
        public void RelieveRegist_refuses_while_bound_then_unregisters()
        {
            Assert.Equal("您还未注册！", Call(new RelieveRegist(), ""));
            Domain(2, 3);
            Send(2, 3);
            SignIn(2);
            // A pending request is enough to block unregistering.
            Assert.Equal("请您先解除互信关系！", Call(new RelieveRegist(), ""));
            SignIn(1);
            // The center must wait until the other platforms have unregistered.
            Assert.Equal("请您先解除该中心下的所有平台！", Call(new RelieveRegist(), ""));
            SignIn(2);
            Call(new RelieveTrust(), "platID=3");
            Assert.Equal("解除注册成功！", Call(new RelieveRegist(), ""));
            // Once the row is deleted, the local platform shows PlatformID 0 with the signed-in
            // code.
            Assert.Contains("\"PlatformID\":0,\"PlatformCode\":\"2\",\"PlatformName\":\"平台一\"", Call(new GetLocalPlatform(), ""));
            SignIn(3);
            // Platform 3 unregisters so that only the center is left; its answer is not checked.
            Call(new RelieveRegist(), "");
            SignIn(1);
            Assert.Equal("解除注册成功！", Call(new RelieveRegist(), ""));
        }

        [Fact]
        public void WebService_publishes_the_local_platform_with_its_trusted_platforms()
        {
            Domain(2, 3, 4);
            Send(2, 3);
            Accept(3, 2);
            Send(2, 4);
            SignIn(2);
            // This PlatformService is the web service's class, not the one in the Services
            // namespace, which this file does not import.
            PlatformDTO local = new PlatformService().GetLocalPlatform();
            Assert.Equal("P2", local.PlatformName);
            // Only the trusted relation is published; the pending one with 4 is not.
            Assert.Equal("3", Assert.Single(local.RelationPlatforms).PlatformCode);
            // A platform looked up by code carries the trust center site it registered with.
            Assert.Equal("http://center.example/", new PlatformService().GetPlatformByCode("4").TrustCenterWebSite);
        }
    }
}
