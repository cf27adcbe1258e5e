/*
 * Runs the membership service jobs end to end by calling a WCFHelper client against the local web
 * server and turning each event-based async call into a blocking one. Register and login go over
 * HTTPS with transport security, and update and get go over plain HTTP, as the controllers build
 * them. The database fixture is shared across the "Database" collection, so these tests run one at
 * a time with MembershipRulesTests. One test stops the database and restarts it in a finally
 * block, so later tests still have it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using Ag3DemoControllers;
using Ag3DemoControllers.Ag3DemoWCFService;
using Ag3DemoDataModels;
using Xunit;

namespace Ag3Demo.Tests
{
    /// <summary>
    /// The service jobs, called through 002's WCFHelper with the binding and address built as the
    /// controllers build them, at the web server that the README's commands start on localhost.
    /// </summary>
    [Collection("Database")]
    public class ServiceJobTests
    {
        /// <summary>
        /// This is the collection's single fixture instance, so stopping its server takes the
        /// database away from every test in the collection until it is started again.
        /// </summary>
        private readonly SqlServerStandInFixture _database;

        public ServiceJobTests(SqlServerStandInFixture database)
        {
            _database = database;
        }

        // As LoginController and RegisterController build it.
        private static WCFHelper HttpsClient(string webServer)
        {
            EndpointAddress address = new EndpointAddress("https://" + webServer + "/Ag3DemoWebServer/Ag3DemoWCFService.svc");
            return new WCFHelper(new BasicHttpBinding(BasicHttpSecurityMode.Transport), address);
        }

        // As UpdateProfileController builds it.
        private static WCFHelper HttpClient(string webServer)
        {
            EndpointAddress address = new EndpointAddress("http://" + webServer + "/Ag3DemoWebServer/Ag3DemoWCFService.svc");
            // The default BasicHttpBinding has no security, which matches the http scheme above.
            return new WCFHelper(new BasicHttpBinding(), address);
        }

        /// <summary>
        /// Starts a call as the controllers do, with its Completed event, and waits for that event.
        /// </summary>
        private static MembershipDataModel Call<T>(Action<EventHandler<T>> subscribe, Action start) where T : AsyncCompletedEventArgs
        {
            // The handler fills in completed, so the value is null until the event fires.
            T completed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler is attached before the call starts, so a quick completion cannot fire
            // before anyone is listening.
            subscribe((sender, e) => { completed = e; done.Set(); });
            start();
            // The 90-second wait fails with a message instead of hanging; on timeout the assert
            // throws before completed, still null, is read.
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(90)), "the call did not complete");
            // Because Error must be null, failures such as an unreachable service have to come
            // back inside Result with their own ErrorMessage to pass.
            Assert.Null(completed.Error);
            // T is only known as AsyncCompletedEventArgs, which has no Result, so the Result
            // property of each generated args type is read by reflection.
            return (MembershipDataModel)completed.GetType().GetProperty("Result").GetValue(completed, null);
        }

        private static MembershipDataModel Register(MembershipDataModel member)
        {
            // A new client for each call keeps Completed handlers from earlier calls off later
            // ones.
            WCFHelper client = HttpsClient("localhost");
            return Call<CreateRegistrationCompletedEventArgs>(h => client.CreateRegistrationCompleted += h, () => client.CreateRegistrationAsync(member));
        }

        private static MembershipDataModel Login(string webServer, string emailAddress, string password)
        {
            WCFHelper client = HttpsClient(webServer);
            return Call<ValidateLoginCompletedEventArgs>(h => client.ValidateLoginCompleted += h, () => client.ValidateLoginAsync(emailAddress, password));
        }

        [Fact]
        public void RegisterTrimsStoresAndReturnsTheIdAndTheStates()
        {
            MembershipDataModel member = MembershipRulesTests.NewMember("Reggie");
            // The surrounding spaces must be trimmed before storage, as the "Reggie" assert below
            // expects.
            member.FirstName = "  Reggie ";
            MembershipDataModel created = Register(member);

            Assert.True(created.ValidationInformation.MemberCreated);
            Assert.False(created.ValidationInformation.HasErrors);
            Assert.True(created.MembershipID > 0);
            Assert.Equal("Reggie", created.FirstName);
            Assert.Contains("<ABBREVIATION>WY</ABBREVIATION>", created.ListOfStates);
        }

        [Fact]
        public void LoginFindsTheMemberWithTheStatesOnlyWithTheRightPassword()
        {
            MembershipDataModel member = MembershipRulesTests.NewMember("Lana");
            Register(member);

            MembershipDataModel found = Login("localhost", member.EmailAddress, "secret");
            Assert.True(found.ValidationInformation.MemberFound);
            Assert.Equal("Lana", found.FirstName);
            Assert.Equal("Tester", found.LastName);
            // As UpdateProfileController.LoadStates reads it.
            XElement wyoming = XDocument.Parse(found.ListOfStates).Descendants("STATES").Single(state => (string)state.Element("ABBREVIATION") == "WY");
            Assert.Equal("WYOMING", (string)wyoming.Element("STATE"));

            // The password differs only in letter case and must be refused, and the test expects a
            // wrong password to raise EmailAddressIsInvalid.
            MembershipDataModel refused = Login("localhost", member.EmailAddress, "Secret");
            Assert.True(refused.ValidationInformation.EmailAddressIsInvalid);
            Assert.False(refused.ValidationInformation.MemberFound);
        }

        [Fact]
        public void UpdateStoresTheNewValuesThatGetThenReturns()
        {
            MembershipDataModel member = Register(MembershipRulesTests.NewMember("Ursula"));
            string oldEmailAddress = member.EmailAddress;
            // A new unique address on another domain shows that the update stores the changed
            // address.
            member.EmailAddress = "ursula." + Guid.NewGuid().ToString("N") + "@example.org";
            member.LastName = "Updated";
            member.AddressLine1 = "1 Main Street";
            member.City = "Cheyenne";
            member.State = "WY";
            member.ZipCode = "82001";

            WCFHelper client = HttpClient("localhost");
            MembershipDataModel updated = Call<UpdateMembershipInformationCompletedEventArgs>(h => client.UpdateMembershipInformationCompleted += h, () => client.UpdateMembershipInformationAsync(member));
            Assert.True(updated.ValidationInformation.MemberInformationUpdated);

            // A fresh client again, so the update's handler does not also fire for this call.
            client = HttpClient("localhost");
            MembershipDataModel got = Call<GetMembershipInformationCompletedEventArgs>(h => client.GetMembershipInformationCompleted += h, () => client.GetMembershipInformationAsync(member.EmailAddress));
            Assert.True(got.ValidationInformation.MemberFound);
            Assert.Equal(member.MembershipID, got.MembershipID);
            // AddressLine2 was never set but must come back as an empty string, not null.
            Assert.Equal(new[] { "Ursula", "Updated", "1 Main Street", "", "Cheyenne", "WY", "82001" },
                new[] { got.FirstName, got.LastName, got.AddressLine1, got.AddressLine2, got.City, got.State, got.ZipCode });

            client = HttpClient("localhost");
            MembershipDataModel old = Call<GetMembershipInformationCompletedEventArgs>(h => client.GetMembershipInformationCompleted += h, () => client.GetMembershipInformationAsync(oldEmailAddress));
            // Looking up the old, now unused address is a plain miss and not an error.
            Assert.False(old.ValidationInformation.MemberFound || old.ValidationInformation.HasErrors);
        }

        [Fact]
        public void DatabaseDownComesBackAsMembershipsErrorMessage()
        {
            _database.Server.Stop();
            try
            {
                MembershipDataModel failed = Login("localhost", "ann@example.com", "secret");
                Assert.True(failed.ValidationInformation.HasErrors);
                // SqlClient's network errors name their provider; a failed service call does not.
                Assert.Contains("(provider:", failed.ValidationInformation.ErrorMessage);
            }
            finally
            {
                // The restart sits in finally, so a failed assert cannot leave the database down
                // for later tests.
                _database.Server.Start();
                // After a failed connection SqlClient's pool refuses new ones for a few seconds;
                // the tests after this one need the database back.
                DateTime until = DateTime.Now.AddSeconds(60);
                // The loop retries the login once a second until it comes back without errors or
                // 60 seconds pass; a not-found result also counts as having no errors.
                while (Login("localhost", "ann@example.com", "secret").ValidationInformation.HasErrors && DateTime.Now < until)
                    Thread.Sleep(1000);
            }
        }

        [Fact]
        public void UnreachableServiceComesBackAsWCFHelpersErrorMessage()
        {
            // Port 0 asks the system for a free loopback port, and stopping the listener leaves
            // nothing on it, so the call is refused.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();

            MembershipDataModel failed = Login("localhost:" + port, "ann@example.com", "secret");
            Assert.True(failed.ValidationInformation.HasErrors);
            Assert.False(string.IsNullOrEmpty(failed.ValidationInformation.ErrorMessage));
        }
    }
}
