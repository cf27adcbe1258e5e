using System;
using System.Net;
using SqlServerStandIn;
using Xunit;

namespace Ag3Demo.Tests
{
    /// <summary>
    /// Hosts the SQL Server stand-in on port 1433, where the tests' App.config and the web
    /// server's Web.config point, so that a test can take the database down and bring it back.
    /// </summary>
    public class SqlServerStandInFixture : IDisposable
    {
        public readonly TdsServer Server = new TdsServer(1433);

        public SqlServerStandInFixture()
        {
            Server.Start();
            // The IIS stand-in's certificate is self-signed, made at its start.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<SqlServerStandInFixture>
    {
    }
}
