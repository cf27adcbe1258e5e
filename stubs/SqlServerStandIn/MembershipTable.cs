// SQL Server stand-in (see SqlServerStandIn.cs): the MEMBERSHIP table, in memory, and the six
// stored procedures of database/Ag3Demo.sql, each doing what its T-SQL does.

using System;
using System.Collections.Generic;

namespace SqlServerStandIn
{
    internal class ProcedureResult
    {
        public string[] ColumnNames;
        public Type[] ColumnTypes;
        public List<object[]> Rows = new List<object[]>();
    }

    internal class MembershipTable
    {
        private class Member
        {
            public long MembershipID;
            public string EmailAddress, Password, FirstName, LastName;
            public string AddressLine1, AddressLine2, City, State, ZipCode;
        }

        private readonly List<Member> _members = new List<Member>();
        private long _lastMembershipID;

        public ProcedureResult Execute(string procedure, Dictionary<string, object> parameters)
        {
            // Every procedure call from any connection runs under this one lock, one at a time, in
            // this stub. SQL Server runs sessions concurrently and locks only the data a statement
            // touches.
            lock (_members)
            {
                // Only the bare procedure name is recognised, so a call to dbo.CREATE_REGISTRATION
                // gets error 2812 here, whereas SQL Server resolves the schema-qualified name.
                switch (procedure.ToUpperInvariant())
                {
                    case "CREATE_REGISTRATION":
                        return CreateRegistration(parameters);
                    case "UPDATE_MEMBERSHIP_INFORMATION":
                        return UpdateMembershipInformation(parameters);
                    case "GET_MEMBERSHIP_INFORMATION":
                        return GetMembershipInformation((string)parameters["@EMAIL_ADDRESS"]);
                    case "VALIDATE_LOGIN":
                        return Count(member => Same(member.EmailAddress, parameters["@EMAIL_ADDRESS"])
                            && Same(member.Password, parameters["@PASSWORD"], StringComparison.Ordinal));
                    case "EMAIL_ADDRESS_EXISTS":
                        return Count(member => Same(member.EmailAddress, parameters["@EMAIL_ADDRESS"]));
                    case "CHECK_UPDATE_OF_EMAIL_ADDRESS":
                        return Count(member => Same(member.EmailAddress, parameters["@EMAIL_ADDRESS"])
                            && member.MembershipID != (long)parameters["@MEMBERSHIP_ID"]);
                    default:
                        throw new SqlError(2812, "Could not find stored procedure '" + procedure + "'.");
                }
            }
        }

        private ProcedureResult CreateRegistration(Dictionary<string, object> parameters)
        {
            Member member = new Member();
            member.MembershipID = ++_lastMembershipID;
            member.EmailAddress = (string)parameters["@EMAIL_ADDRESS"];
            member.Password = (string)parameters["@PASSWORD"];
            member.FirstName = (string)parameters["@FIRST_NAME"];
            member.LastName = (string)parameters["@LAST_NAME"];
            _members.Add(member);
            parameters["@MEMBERSHIP_ID"] = member.MembershipID;
            return new ProcedureResult();
        }

        private ProcedureResult UpdateMembershipInformation(Dictionary<string, object> parameters)
        {
            foreach (Member member in _members)
            {
                if (member.MembershipID != (long)parameters["@MEMBERSHIP_ID"]) continue;
                member.EmailAddress = (string)parameters["@EMAIL_ADDRESS"];
                member.FirstName = (string)parameters["@FIRST_NAME"];
                member.LastName = (string)parameters["@LAST_NAME"];
                member.AddressLine1 = (string)parameters["@ADDRESS_LINE1"];
                member.AddressLine2 = (string)parameters["@ADDRESS_LINE2"];
                member.City = (string)parameters["@CITY"];
                member.State = (string)parameters["@STATE"];
                member.ZipCode = (string)parameters["@ZIP_CODE"];
            }
            return new ProcedureResult();
        }

        private ProcedureResult GetMembershipInformation(string emailAddress)
        {
            ProcedureResult result = new ProcedureResult();
            result.ColumnNames = new[] { "FIRST_NAME", "LAST_NAME", "EMAIL_ADDRESS", "ADDRESS_LINE1", "ADDRESS_LINE2", "CITY", "STATE", "ZIP_CODE", "MEMBERSHIP_ID" };
            result.ColumnTypes = new[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(long) };
            foreach (Member member in _members)
            {
                if (Same(member.EmailAddress, emailAddress))
                    result.Rows.Add(new object[] { member.FirstName, member.LastName, member.EmailAddress, member.AddressLine1, member.AddressLine2, member.City, member.State, member.ZipCode, member.MembershipID });
            }
            return result;
        }

        /// <summary>
        /// SELECT COUNT(*) FROM MEMBERSHIP WHERE ...
        /// </summary>
        private ProcedureResult Count(Predicate<Member> where)
        {
            ProcedureResult result = new ProcedureResult();
            result.ColumnNames = new[] { "" };
            result.ColumnTypes = new[] { typeof(int) };
            result.Rows.Add(new object[] { _members.FindAll(where).Count });
            return result;
        }

        /// <summary>
        /// "=" under the database's collation, SQL_Latin1_General_CP1_CI_AS, where case is ignored,
        /// or under the PASSWORD column's, SQL_Latin1_General_CP1_CS_AS, where it counts. Trailing
        /// spaces are ignored; NULL equals nothing.
        /// </summary>
        private static bool Same(string stored, object value, StringComparison comparison = StringComparison.OrdinalIgnoreCase)
        {
            return stored != null && value != null
                && string.Equals(stored.TrimEnd(' '), ((string)value).TrimEnd(' '), comparison);
        }
    }
}
