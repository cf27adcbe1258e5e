/*
 * Registers, updates, looks up and logs in members in a SQL Server database through stored
 * procedures, and reports each outcome in a MembershipDataModel whose ValidationInformation flags
 * say what happened. The two write paths first run PrepareMembershipData and then a validator that
 * may query the database for duplicate addresses. The write itself happens only when the validator
 * leaves HasErrors false. Every database call opens its own connection through SqlHelper and
 * closes it again in finally. The methods that reach the database turn any exception into a fresh
 * model carrying the message, or into out parameters.
 */
#region using statements

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.IO;
using Ag3DemoDataModels;

#endregion

#pragma warning disable 1591

namespace Ag3DemoServerComponents
{
    /// <summary>
    /// Has no fields, so calls share no state. Methods on one instance call each other freely, such
    /// as a validator calling EmailAddressAlreadyExists or ValidateLogin calling
    /// GetMembershipInformation.
    /// </summary>
    public class Membership
    {
        #region CreateRegistration

        /// <summary>
        /// Takes the caller's model, normalises and validates it, and inserts it through
        /// CREATE_REGISTRATION. On success it returns the same object with the new MembershipID and
        /// the state list attached. On validation failure it returns the same object with the flags
        /// set. On any exception it returns a new, empty model that carries only the error.
        /// </summary>
        public MembershipDataModel CreateRegistration(MembershipDataModel membershipInformation)
        {
            // Declared outside try so finally can reach it. It stays null until CreateConnection
            // succeeds, so a failure during validation or while opening leaves nothing to close.
            SqlConnection conn = null;
            try
            {
                //
                // Validate input
                //
                PrepareMembershipData(ref membershipInformation);
                // Must run after PrepareMembershipData, because the validator reads Length on
                // every field and would throw on a null. A null membershipInformation already
                // throws inside PrepareMembershipData, which the catch below turns into an error
                // model.
                ValidateMembershipInformation(ref membershipInformation);
                // Returns the caller's own object with its flags and writes nothing. ListOfStates
                // is not filled on this path.
                if (membershipInformation.ValidationInformation.HasErrors)
                    return membershipInformation;


                SqlHelper helper = new SqlHelper();
                conn = helper.CreateConnection();
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;
                cmd.CommandText = "CREATE_REGISTRATION";
                cmd.CommandType = CommandType.StoredProcedure;
                // Every text parameter is declared VarChar with size 100.
                cmd.Parameters.Add("@EMAIL_ADDRESS", SqlDbType.VarChar, 100);
                cmd.Parameters["@EMAIL_ADDRESS"].Value = membershipInformation.EmailAddress;
                cmd.Parameters.Add("@PASSWORD", SqlDbType.VarChar, 100);
                cmd.Parameters["@PASSWORD"].Value = membershipInformation.Password;
                cmd.Parameters.Add("@FIRST_NAME", SqlDbType.VarChar, 100);
                cmd.Parameters["@FIRST_NAME"].Value = membershipInformation.FirstName;
                cmd.Parameters.Add("@LAST_NAME", SqlDbType.VarChar, 100);
                cmd.Parameters["@LAST_NAME"].Value = membershipInformation.LastName;
                // Output parameter: the procedure fills it, and it is read back only after
                // ExecuteNonQuery returns.
                cmd.Parameters.Add("@MEMBERSHIP_ID", SqlDbType.BigInt);
                cmd.Parameters["@MEMBERSHIP_ID"].Direction = ParameterDirection.Output;

                // A command on a connection with an open local transaction must have that
                // transaction assigned, or ADO.NET refuses to execute it. That is why the next
                // line is needed.
                SqlTransaction trans = conn.BeginTransaction();
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                trans.Commit();

                //
                // Populate return MembershipDataModel
                //
                membershipInformation.MembershipID = Convert.ToInt64(cmd.Parameters["@MEMBERSHIP_ID"].Value);
                // MemberCreated and HasErrors are set only after Commit has returned, so a failure
                // anywhere above lands in the catch instead.
                membershipInformation.ValidationInformation.MemberCreated = true;
                membershipInformation.ValidationInformation.HasErrors = false;
                // The state list goes back with a freshly created member so the caller can fill a
                // state picker without another call.
                membershipInformation.ListOfStates = GetListOfStates();
                // Closing here and again in finally is harmless, because Close on an already
                // closed SqlConnection does nothing.
                conn.Close();
                return membershipInformation;
            }
            catch (Exception ee)
            {
                // A brand-new model is returned, so the caller's input fields and any validation
                // flags are not part of the error result. Only HasErrors, MemberCreated and
                // ErrorMessage are set.
                MembershipDataModel errorInfo = new MembershipDataModel();
                errorInfo.ValidationInformation.HasErrors = true;
                errorInfo.ValidationInformation.MemberCreated = false;
                errorInfo.ValidationInformation.ErrorMessage = ee.Message.ToString();
                return errorInfo;
            }
            finally
            {
                // Also rolls back a transaction that was not committed.
                if (conn != null) conn.Close();
            }
        }

        #endregion

        #region UpdateMembershipInformation

        /// <summary>
        /// Same flow as CreateRegistration, but it calls UPDATE_MEMBERSHIP_INFORMATION with the
        /// address fields and the MembershipID instead of the password. On success it returns the
        /// caller's object with MemberInformationUpdated set.
        /// </summary>
        public MembershipDataModel UpdateMembershipInformation(MembershipDataModel membershipInformation)
        {
            SqlConnection conn = null;
            try
            {
                //
                // Validate input
                //
                PrepareMembershipData(ref membershipInformation);
                // The update validator checks only names and email address. The password and its
                // confirmation are neither checked nor sent.
                ValidateMembershipInformationForUpdate(ref membershipInformation);
                if (membershipInformation.ValidationInformation.HasErrors)
                    return membershipInformation;


                SqlHelper helper = new SqlHelper();
                conn = helper.CreateConnection();
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;
                cmd.CommandText = "UPDATE_MEMBERSHIP_INFORMATION";
                cmd.CommandType = CommandType.StoredProcedure;

                //
                // Add parameters
                //
                cmd.Parameters.Add("@EMAIL_ADDRESS", SqlDbType.VarChar, 100);
                cmd.Parameters["@EMAIL_ADDRESS"].Value = membershipInformation.EmailAddress;
                cmd.Parameters.Add("@FIRST_NAME", SqlDbType.VarChar, 100);
                cmd.Parameters["@FIRST_NAME"].Value = membershipInformation.FirstName;
                cmd.Parameters.Add("@LAST_NAME", SqlDbType.VarChar, 100);
                cmd.Parameters["@LAST_NAME"].Value = membershipInformation.LastName;
                cmd.Parameters.Add("@MEMBERSHIP_ID", SqlDbType.BigInt);
                // MembershipID comes straight from the caller's model. PrepareMembershipData does
                // not touch it, so the caller must keep the ID it got from registration or lookup.
                cmd.Parameters["@MEMBERSHIP_ID"].Value = membershipInformation.MembershipID;
                cmd.Parameters.Add("@ADDRESS_LINE1", SqlDbType.VarChar, 100);
                cmd.Parameters["@ADDRESS_LINE1"].Value = membershipInformation.AddressLine1;
                cmd.Parameters.Add("@ADDRESS_LINE2", SqlDbType.VarChar, 100);
                cmd.Parameters["@ADDRESS_LINE2"].Value = membershipInformation.AddressLine2;
                cmd.Parameters.Add("@CITY", SqlDbType.VarChar, 100);
                cmd.Parameters["@CITY"].Value = membershipInformation.City;
                cmd.Parameters.Add("@STATE", SqlDbType.VarChar, 100);
                cmd.Parameters["@STATE"].Value = membershipInformation.State;
                cmd.Parameters.Add("@ZIP_CODE", SqlDbType.VarChar, 100);
                cmd.Parameters["@ZIP_CODE"].Value = membershipInformation.ZipCode;

                // The single procedure call runs inside a transaction. If anything throws before
                // Commit, the Close in finally ends the transaction without committing.
                SqlTransaction trans = conn.BeginTransaction();
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                trans.Commit();
                // The connection is released before the flags are set, because nothing after this
                // point needs the database.
                conn.Close();

                //
                // Populate return MembershipDataModel
                //
                membershipInformation.ValidationInformation.MemberInformationUpdated = true;
                membershipInformation.ValidationInformation.HasErrors = false;
                return membershipInformation;
            }
            catch (Exception ee)
            {
                // As in CreateRegistration, the caller's data is dropped, and the error model
                // carries only HasErrors, MemberCreated and ErrorMessage.
                MembershipDataModel errorInfo = new MembershipDataModel();
                errorInfo.ValidationInformation.HasErrors = true;
                errorInfo.ValidationInformation.MemberCreated = false;
                errorInfo.ValidationInformation.ErrorMessage = ee.Message.ToString();
                return errorInfo;
            }
            finally
            {
                // Also rolls back a transaction that was not committed.
                if (conn != null) conn.Close();
            }
        }

        #endregion

        #region GetMembershipInformation

        /// <summary>
        /// Reads one member by email address through GET_MEMBERSHIP_INFORMATION. The email address
        /// is passed as given, with no trimming or null handling here. The method returns a filled
        /// model, an empty model when no row matches, or an error model.
        /// </summary>
        public MembershipDataModel GetMembershipInformation(string emailAddress)
        {

            SqlConnection conn = null;
            try
            {
                // Created before the query so that a missing row still returns it untouched. In
                // that case MemberFound stays at its default and ListOfStates is not filled.
                MembershipDataModel dataModel = new MembershipDataModel();

                SqlHelper helper = new SqlHelper();
                conn = helper.CreateConnection();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GET_MEMBERSHIP_INFORMATION";
                cmd.Connection = conn;
                cmd.Parameters.Add("@EMAIL_ADDRESS", SqlDbType.VarChar, 100);
                cmd.Parameters["@EMAIL_ADDRESS"].Value = emailAddress;

                // SingleRow asks the provider for at most one row. Only the first matching row is
                // read in any case.
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                if (rdr.Read())
                {
                    // A database NULL read through the indexer is DBNull, whose ToString gives an
                    // empty string. Null columns therefore become "" rather than null, and Trim
                    // strips padding from fixed-width columns.
                    dataModel.FirstName = rdr["FIRST_NAME"].ToString().Trim();
                    dataModel.LastName = rdr["LAST_NAME"].ToString().Trim();
                    dataModel.EmailAddress = rdr["EMAIL_ADDRESS"].ToString().Trim();
                    dataModel.AddressLine1 = rdr["ADDRESS_LINE1"].ToString().Trim();
                    dataModel.AddressLine2 = rdr["ADDRESS_LINE2"].ToString().Trim();
                    dataModel.City = rdr["CITY"].ToString().Trim();
                    dataModel.State = rdr["STATE"].ToString().Trim();
                    dataModel.ZipCode = rdr["ZIP_CODE"].ToString().Trim();
                    // Unlike the text columns, a NULL MEMBERSHIP_ID makes Convert.ToInt64 throw,
                    // which ends in the error model.
                    dataModel.MembershipID = Convert.ToInt64(rdr["MEMBERSHIP_ID"]);
                    dataModel.ValidationInformation.HasErrors = false;
                    dataModel.ValidationInformation.MemberFound = true;
                    dataModel.ListOfStates = GetListOfStates();
                }
                // The reader is closed before its connection. The finally Close then has nothing
                // left to do on the normal path.
                rdr.Close();
                conn.Close();
                return dataModel;
            }
            catch (Exception ee)
            {
                MembershipDataModel errorInfo = new MembershipDataModel();
                errorInfo.ValidationInformation.HasErrors = true;
                errorInfo.ValidationInformation.MemberCreated = false;
                errorInfo.ValidationInformation.ErrorMessage = ee.Message.ToString();
                return errorInfo;
            }
            finally
            {
                if (conn != null) conn.Close();
            }
        }

        #endregion

        #region ValidateLogin

        /// <summary>
        /// Checks credentials through VALIDATE_LOGIN. On a match it returns the full member
        /// profile. On a mismatch it returns an empty model with EmailAddressIsInvalid set and
        /// HasErrors false, so callers must test that flag as well as HasErrors.
        /// </summary>
        public MembershipDataModel ValidateLogin(string emailAddress, string password)
        {
            SqlConnection conn = null;
            try
            {
                MembershipDataModel dataModel = new MembershipDataModel();
                
                //
                // Validate input parameters
                //
                if (emailAddress == null) emailAddress = "";
                // Null inputs become "" so the Trim and comparisons below cannot throw. Only the
                // password is trimmed, so an email address with surrounding spaces is sent as
                // typed.
                if (password == null) password = "";
                password = password.Trim();
                // The email address is checked before the password and each check returns at once.
                // With both empty, only EmailAddressRequired is set.
                if (emailAddress == "")
                {
                    dataModel.ValidationInformation.HasErrors = true;
                    dataModel.ValidationInformation.EmailAddressRequired = true;
                    return dataModel;
                }
                if (password == "")
                {
                    dataModel.ValidationInformation.HasErrors = true;
                    dataModel.ValidationInformation.PasswordRequired = true;
                    return dataModel;
                }
                //
                // Check if error has been detected
                //
                if (dataModel.ValidationInformation.HasErrors==true)
                return dataModel;

                //
                // Validate input
                //
                SqlHelper helper = new SqlHelper();
                conn = helper.CreateConnection();

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "VALIDATE_LOGIN";
                cmd.Connection = conn;
                cmd.Parameters.Add("@EMAIL_ADDRESS", SqlDbType.VarChar, 100);
                cmd.Parameters["@EMAIL_ADDRESS"].Value = emailAddress;
                cmd.Parameters.Add("@PASSWORD", SqlDbType.VarChar, 100);
                cmd.Parameters["@PASSWORD"].Value = password;

                // ExecuteScalar returns the first column of the first row, or null when there are
                // no rows. Convert.ToInt32(null) gives 0, so an empty result counts as a failed
                // login.
                int count = Convert.ToInt32(cmd.ExecuteScalar());
                // Closed before GetMembershipInformation, which opens a connection of its own.
                // Only one connection is held at a time.
                conn.Close();

                if (count > 0)
                {
                    // The empty model is replaced by the lookup result, including MemberFound and
                    // ListOfStates. If the lookup fails, this method returns the lookup's error
                    // model.
                    dataModel = GetMembershipInformation(emailAddress);
                }
                else
                {
                    // Wrong credentials count as a normal outcome: HasErrors is false and only
                    // EmailAddressIsInvalid marks the rejection.
                    dataModel.ValidationInformation.HasErrors = false;
                    dataModel.ValidationInformation.EmailAddressIsInvalid = true;
                }
                return dataModel;
            }
            catch (Exception ee)
            {
                MembershipDataModel errorInfo = new MembershipDataModel();
                errorInfo.ValidationInformation.HasErrors = true;
                errorInfo.ValidationInformation.MemberCreated = false;
                errorInfo.ValidationInformation.ErrorMessage = ee.Message.ToString();
                return errorInfo;
            }
            finally
            {
                if (conn != null) conn.Close();
            }
        }

        #endregion

        #region EmailAddressAlreadyExists

        /// <summary>
        /// Asks EMAIL_ADDRESS_EXISTS for a count and returns true when it is above zero. Failures
        /// are reported through the out parameters rather than thrown, and the return value is then
        /// false.
        /// </summary>
        public bool EmailAddressAlreadyExists(string emailAddress, out bool error, out string errorMessage)
        {
            SqlConnection conn = null;
            try
            {
                // The out parameters are assigned first so every normal return has them set. The
                // catch assigns them again because the compiler requires it on that path too.
                error = false;
                errorMessage = "";
                bool emailAddressExists = false;

                //
                // Validate input
                //
                SqlHelper helper = new SqlHelper();
                conn = helper.CreateConnection();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "EMAIL_ADDRESS_EXISTS";
                cmd.Connection = conn;
                cmd.Parameters.Add("@EMAIL_ADDRESS", SqlDbType.VarChar, 100);
                cmd.Parameters["@EMAIL_ADDRESS"].Value = emailAddress;
                // A count of 0, or no row at all (null converts to 0), means the address is free.
                // For example, a count of 1 returns true.
                int count = Convert.ToInt32(cmd.ExecuteScalar());
                conn.Close();
                if (count > 0)
                    emailAddressExists = true;
                return emailAddressExists;
            }
            catch (Exception ee)
            {
                error = true;
                errorMessage = ee.Message.ToString();
                // False here does not mean the address is free. Callers must read error to tell a
                // failure from a "not found".
                return false;
            }
            finally
            {
                if (conn != null) conn.Close();
            }

        }

        #endregion

        #region CheckUpdateOfEmailAddress

        /// <summary>
        /// Asks CHECK_UPDATE_OF_EMAIL_ADDRESS whether this member may switch to the given address.
        /// The membership ID is sent along with the address. A count above zero means the address
        /// may not be used, and false is also returned on error, with error set.
        /// </summary>
        public bool CheckUpdateOfEmailAddress(long membershipID, string emailAddress, out bool error, out string errorMessage)
        {
            SqlConnection conn = null;
            try
            {
                error = false;
                errorMessage = "";
                // The answer starts as "allowed" and is turned off only by a positive count. For
                // example, a count of 0 returns true and a count of 2 returns false.
                bool canUpdateEmailAddress = true;

                //
                // Validate input
                //
                SqlHelper helper = new SqlHelper();
                conn = helper.CreateConnection();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "CHECK_UPDATE_OF_EMAIL_ADDRESS";
                cmd.Connection = conn;
                cmd.Parameters.Add("@EMAIL_ADDRESS", SqlDbType.VarChar, 100);
                cmd.Parameters["@EMAIL_ADDRESS"].Value = emailAddress;
                cmd.Parameters.Add("@MEMBERSHIP_ID", SqlDbType.BigInt);
                cmd.Parameters["@MEMBERSHIP_ID"].Value = membershipID;

                int count = Convert.ToInt32(cmd.ExecuteScalar());
                conn.Close();
                if (count > 0)
                    canUpdateEmailAddress = false;
                return canUpdateEmailAddress;
            }
            catch (Exception ee)
            {
                error = true;
                errorMessage = ee.Message.ToString();
                // The same false as "not allowed". ValidateMembershipInformationForUpdate
                // therefore checks anyError before setting EmailAddressAlreadyExists.
                return false;
            }
            finally
            {
                if (conn != null) conn.Close();
            }

        }
        #endregion

        #region PrepareMembershipData

        /// <summary>
        /// Replaces every null text field with "" and trims them all, so the validators and the
        /// stored procedures never see null or padded values. It changes the object's fields in
        /// place. MembershipID is left alone, and a null model throws NullReferenceException.
        /// </summary>
        public void PrepareMembershipData(ref MembershipDataModel membershipInformation)
        {

            // The null checks have to come before the Trim calls below, because Trim on a null
            // field would throw.
            if (membershipInformation.FirstName == null)
                membershipInformation.FirstName = "";
            if (membershipInformation.LastName == null)
                membershipInformation.LastName = "";
            if (membershipInformation.EmailAddress == null)
                membershipInformation.EmailAddress = "";
            if (membershipInformation.Password == null)
                membershipInformation.Password = "";
            if (membershipInformation.PasswordConfirmation == null)
                membershipInformation.PasswordConfirmation = "";
            if (membershipInformation.AddressLine1 == null)
                membershipInformation.AddressLine1 = "";
            if (membershipInformation.AddressLine2 == null)
                membershipInformation.AddressLine2 = "";
            if (membershipInformation.City == null)
                membershipInformation.City = "";
            if (membershipInformation.State == null)
                membershipInformation.State = "";
            if (membershipInformation.ZipCode == null)
                membershipInformation.ZipCode = "";

            membershipInformation.FirstName = membershipInformation.FirstName.Trim();
            membershipInformation.LastName = membershipInformation.LastName.Trim();
            // The password and its confirmation are trimmed too, so "secret " and "secret" count
            // as the same value, both here and at login.
            membershipInformation.Password = membershipInformation.Password.Trim();
            membershipInformation.PasswordConfirmation = membershipInformation.PasswordConfirmation.Trim();
            membershipInformation.EmailAddress = membershipInformation.EmailAddress.Trim();
            membershipInformation.AddressLine1 = membershipInformation.AddressLine1.Trim();
            membershipInformation.AddressLine2 = membershipInformation.AddressLine2.Trim();
            membershipInformation.City = membershipInformation.City.Trim();
            membershipInformation.State = membershipInformation.State.Trim();
            membershipInformation.ZipCode = membershipInformation.ZipCode.Trim();


        }


        #endregion

        #region ValidateMembershipInformation

        /// <summary>
        /// Checks a registration and sets one flag per problem on ValidationInformation. It does
        /// not stop at the first problem, so several flags can be set in one pass. It expects
        /// PrepareMembershipData to have run, and it may call the database once for the
        /// duplicate-address check.
        /// </summary>
        public void ValidateMembershipInformation(ref MembershipDataModel membershipInformation)
        {
            // Only HasErrors is reset. The individual flags are set here but never cleared, so a
            // flag that was already true on the model stays true.
            membershipInformation.ValidationInformation.HasErrors = false;

            if (membershipInformation.FirstName.Length == 0)
            {
                membershipInformation.ValidationInformation.HasErrors = true;
                membershipInformation.ValidationInformation.FirstNameRequired = true;
            }
            if (membershipInformation.LastName.Length == 0)
            {
                membershipInformation.ValidationInformation.HasErrors = true;
                membershipInformation.ValidationInformation.LastNameRequired = true;
            }
            if (membershipInformation.EmailAddress.Length == 0)
            {
                membershipInformation.ValidationInformation.HasErrors = true;
                membershipInformation.ValidationInformation.EmailAddressRequired = true;
            }
            else
            {
                // The cheap format check comes first, so the database is queried only for
                // addresses that pass IsEmailAddressValid.
                if (IsEmailAddressValid(membershipInformation.EmailAddress))
                {
                    bool anyError;
                    string anyErrorMessage;

                    // Checked together with anyError below. A database failure returns false here
                    // and is reported through ErrorMessage instead of EmailAddressAlreadyExists.
                    if (EmailAddressAlreadyExists(membershipInformation.EmailAddress, out anyError, out anyErrorMessage))
                    {
                        membershipInformation.ValidationInformation.HasErrors = true;
                        membershipInformation.ValidationInformation.EmailAddressAlreadyExists = true;
                    }
                    if (anyError)
                    {
                        membershipInformation.ValidationInformation.HasErrors = true;
                        membershipInformation.ValidationInformation.ErrorMessage = anyErrorMessage;
                    }
                }
                else
                {
                    membershipInformation.ValidationInformation.HasErrors = true;
                    membershipInformation.ValidationInformation.EmailAddressIsInvalid = true;
                }
            }
            // An empty password sets PasswordRequired. If the confirmation is also empty, the two
            // still match, so PasswordConfirmationFailed is not set as well.
            if (membershipInformation.Password.Length == 0)
            {
                membershipInformation.ValidationInformation.HasErrors = true;
                membershipInformation.ValidationInformation.PasswordRequired = true;
            }
            // Exact, case-sensitive comparison after trimming. For example, "abc" against "abd"
            // sets PasswordConfirmationFailed, and "abc" against "ABC" does too.
            if (membershipInformation.Password != membershipInformation.PasswordConfirmation)
            {
                membershipInformation.ValidationInformation.HasErrors = true;
                membershipInformation.ValidationInformation.PasswordConfirmationFailed = true;
            }
        }

        #endregion

        #region ValidateMembershipInformationForUpdate

        /// <summary>
        /// Same name and email checks as ValidateMembershipInformation, except the duplicate test
        /// goes through CheckUpdateOfEmailAddress with the member's own ID, and there are no
        /// password checks. Only HasErrors is reset at the start.
        /// </summary>
        public void ValidateMembershipInformationForUpdate(ref MembershipDataModel membershipInformation)
        {
            membershipInformation.ValidationInformation.HasErrors = false;

            if (membershipInformation.FirstName.Length == 0)
            {
                membershipInformation.ValidationInformation.HasErrors = true;
                membershipInformation.ValidationInformation.FirstNameRequired = true;
            }
            if (membershipInformation.LastName.Length == 0)
            {
                membershipInformation.ValidationInformation.HasErrors = true;
                membershipInformation.ValidationInformation.LastNameRequired = true;
            }
            if (membershipInformation.EmailAddress.Length == 0)
            {
                membershipInformation.ValidationInformation.HasErrors = true;
                membershipInformation.ValidationInformation.EmailAddressRequired = true;
            }
            else
            {
                if (IsEmailAddressValid(membershipInformation.EmailAddress))
                {
                    bool anyError;
                    string anyErrorMessage;

                    // CheckUpdateOfEmailAddress returns false both for "taken" and for a failed
                    // call. The !anyError term keeps a database failure from being reported as a
                    // duplicate; the anyError branch below reports it instead.
                    if (CheckUpdateOfEmailAddress(membershipInformation.MembershipID, membershipInformation.EmailAddress, out anyError, out anyErrorMessage) == false && !anyError)
                    {
                        membershipInformation.ValidationInformation.HasErrors = true;
                        membershipInformation.ValidationInformation.EmailAddressAlreadyExists = true;
                    }
                    if (anyError)
                    {
                        membershipInformation.ValidationInformation.HasErrors = true;
                        membershipInformation.ValidationInformation.ErrorMessage = anyErrorMessage;
                    }
                }
                else
                {
                    membershipInformation.ValidationInformation.HasErrors = true;
                    membershipInformation.ValidationInformation.EmailAddressIsInvalid = true;
                }
            }
        }

        #endregion


        #region IsEmailAddressValid

        /// <summary>
        /// Accepts an address only if it has exactly one '@', not at the start or end, and a match
        /// for the pattern somewhere in the string. Null returns false. The method is static and
        /// touches no database.
        /// </summary>
        public static bool IsEmailAddressValid(string sEmail)
        {
            if (sEmail == null) return false;

            int nFirstAT = sEmail.IndexOf('@');
            int nLastAT = sEmail.LastIndexOf('@');

            if ((nFirstAT > 0) && (nLastAT == nFirstAT) && (nFirstAT < (sEmail.Length - 1)))
            {
                // address is ok regarding the single @ sign
                return Regex.IsMatch(sEmail, @"(\w+)@([\w-]+)\.(\w+)");
            }
            else
            {
                return false;
            }

        }
        #endregion

        #region GetListOfStates

        /// <summary>
        /// Builds a two-column table of state names and postal abbreviations in memory on every
        /// call and returns it as an XML string. Nothing is cached and nothing is read from the
        /// database.
        /// </summary>
        public string GetListOfStates()
        {
            //
            // Programmatically populate Data Table containing list of States
            //

            DataTable dataTable = new DataTable("STATES");
            DataRow row;

            DataColumn column = new DataColumn();
            // Type.GetType("System.String") yields the same type as typeof(string), so both
            // columns hold strings.
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "STATE";
            dataTable.Columns.Add(column);

            DataColumn column1 = new DataColumn();
            column1.DataType = System.Type.GetType("System.String");
            column1.ColumnName = "ABBREVIATION";
            dataTable.Columns.Add(column1);

            // The first row, with a single space as its name and an empty abbreviation, comes
            // before the named rows. Consumers that bind the list see it as the first entry.
            row = dataTable.NewRow();
            row["STATE"] = " ";
            row["ABBREVIATION"] = "";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "ALABAMA";
            row["ABBREVIATION"] = "AL";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "ALASKA";
            row["ABBREVIATION"] = "AK";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "AMERICAN SAMOA";
            row["ABBREVIATION"] = "AS";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "ARIZONA";
            row["ABBREVIATION"] = "AZ";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "ARKANSAS";
            row["ABBREVIATION"] = "AR";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "CALIFORNIA";
            row["ABBREVIATION"] = "CA";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "COLORADO";
            row["ABBREVIATION"] = "CO";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "CONNECTICUT";
            row["ABBREVIATION"] = "CT";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "DELAWARE";
            row["ABBREVIATION"] = "DE";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "DISTRICT OF COLUMBIA";
            row["ABBREVIATION"] = "DC";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "FEDERATED STATES OF MICRONESIA";
            row["ABBREVIATION"] = "FM";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "FLORIDA";
            row["ABBREVIATION"] = "FL";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "GEORGIA";
            row["ABBREVIATION"] = "GA";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "GUAM";
            row["ABBREVIATION"] = "GU";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "HAWAII";
            row["ABBREVIATION"] = "HI";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "IDAHO";
            row["ABBREVIATION"] = "ID";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "ILLINOIS";
            row["ABBREVIATION"] = "IL";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "INDIANA";
            row["ABBREVIATION"] = "IN";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "IOWA";
            row["ABBREVIATION"] = "IA";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "KANSAS";
            row["ABBREVIATION"] = "KS";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "KENTUCKY";
            row["ABBREVIATION"] = "KY";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "LOUISIANA";
            row["ABBREVIATION"] = "LA";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "MAINE";
            row["ABBREVIATION"] = "ME";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "MARSHALL ISLANDS";
            row["ABBREVIATION"] = "MH";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "MARYLAND";
            row["ABBREVIATION"] = "MD";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "MASSACHUSETTS";
            row["ABBREVIATION"] = "MA";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "MICHIGAN";
            row["ABBREVIATION"] = "MI";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "MINNESOTA";
            row["ABBREVIATION"] = "MN";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "MISSISSIPPI";
            row["ABBREVIATION"] = "MS";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "MISSOURI";
            row["ABBREVIATION"] = "MO";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "MONTANA";
            row["ABBREVIATION"] = "MT";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "NEBRASKA";
            row["ABBREVIATION"] = "NE";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "NEVADA";
            row["ABBREVIATION"] = "NV";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "NEW HAMPSHIRE";
            row["ABBREVIATION"] = "NH";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "NEW JERSEY";
            row["ABBREVIATION"] = "NJ";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "NEW MEXICO";
            row["ABBREVIATION"] = "NM";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "NEW YORK";
            row["ABBREVIATION"] = "NY";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "NORTH CAROLINA";
            row["ABBREVIATION"] = "NC";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "NORTH DAKOTA";
            row["ABBREVIATION"] = "ND";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "NORTHERN MARIANA ISLANDS";
            row["ABBREVIATION"] = "MP";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "OHIO";
            row["ABBREVIATION"] = "OH";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "OKLAHOMA";
            row["ABBREVIATION"] = "OK";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "OREGON";
            row["ABBREVIATION"] = "OR";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "PALAU";
            row["ABBREVIATION"] = "PW";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "PENNSYLVANIA";
            row["ABBREVIATION"] = "PA";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "PUERTO RICO";
            row["ABBREVIATION"] = "PR";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "RHODE ISLAND";
            row["ABBREVIATION"] = "RI";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "SOUTH CAROLINA";
            row["ABBREVIATION"] = "SC";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "SOUTH DAKOTA";
            row["ABBREVIATION"] = "SD";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "TENNESSEE";
            row["ABBREVIATION"] = "TN";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "TEXAS";
            row["ABBREVIATION"] = "TX";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "UTAH";
            row["ABBREVIATION"] = "UT";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "VERMONT";
            row["ABBREVIATION"] = "VT";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "VIRGIN ISLANDS";
            row["ABBREVIATION"] = "VI";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "VIRGINIA";
            row["ABBREVIATION"] = "VA";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "WASHINGTON";
            row["ABBREVIATION"] = "WA";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "WEST VIRGINIA";
            row["ABBREVIATION"] = "WV";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "WISCONSIN";
            row["ABBREVIATION"] = "WI";
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();
            row["STATE"] = "WYOMING";
            row["ABBREVIATION"] = "WY";
            dataTable.Rows.Add(row);

            // IgnoreSchema writes only the row data with no inline XSD, so the reader must know
            // the element names. Each row becomes a STATES element with STATE and ABBREVIATION
            // children.
            StringWriter outputString = new StringWriter();
            dataTable.WriteXml(outputString, XmlWriteMode.IgnoreSchema);
            string returnValue = outputString.ToString();


            return returnValue;
        }

        #endregion

    }
}

#pragma warning restore 1591
