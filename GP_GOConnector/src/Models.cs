using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

namespace GP_GOConnector
{
    public class DirectDepositInfo
    {
        public string EMPLOYID;
        public int INDEX1;
        public int INACTIVE;
        public int DEDNMTHD;
        public string DEDUCTON;
        public int DDPRE;
        public int DDPRECNT;
        public int DDPCT;
        public decimal DDAMTDLR;
        public string DDACTNUM;
        public string DDTRANUM;
        public string DDTRANS;
        public bool IsRemainder;

        public DirectDepositInfo()
        {
            EMPLOYID = "";
            INDEX1 = 0;
            INACTIVE = 0;
            DEDNMTHD = 0;
            DEDUCTON = "";
            DDPRE = 0;
            DDPRECNT = 0;
            DDPCT = 0;
            DDAMTDLR = 0.00M;
            DDACTNUM = "";
            DDTRANUM = "";
            DDTRANS = "";
            IsRemainder = false;
        }

        public DirectDepositInfo(Syvetix.GSSqlDataReader gpdd)
        {
            EMPLOYID = gpdd.GetString("EMPLOYID");
            INDEX1 = gpdd.GetInt("INDEX1");
            INACTIVE = 1;
            DEDNMTHD = gpdd.GetInt("DEDNMTHD");
            DEDUCTON = gpdd.GetString("DEDUCTON");
            DDPRE = gpdd.GetInt("DDPRE");
            DDPRECNT = gpdd.GetInt("DDPRECNT");
            DDPCT = gpdd.GetInt("DDPCT");
            DDAMTDLR = gpdd.GetDecimal("DDAMTDLR");
            DDACTNUM = gpdd.GetString("DDACTNUM");
            DDTRANUM = gpdd.GetString("DDTRANUM");
            DDTRANS = gpdd.GetString("DDTRANS");
            IsRemainder = false;
        }

        public DirectDepositInfo(Syvetix.GSSqlDataReader godd, int linenumber)
        {
            bool isPreNote = false;
            try
            {
                isPreNote = godd.GetBool("IsPreNote");
            }
            catch (Exception e)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG","Error checking if this is a prenote. Moving on",e);
            }
            try
            {
                EMPLOYID = godd.GetString("EmployeeID");
                INDEX1 = linenumber;
                INACTIVE = godd.GetBool("Active") ? 0 : 1; 
                DEDNMTHD = 0;
                DEDUCTON = String.IsNullOrWhiteSpace(godd.GetString("Deduction")) ? "-none-" : godd.GetString("Deduction") ;
                DDPRE = isPreNote ? 1 : 0; 
                DDPRECNT = isPreNote ? 1 : 0;
                DDPCT = godd.GetInt("Percent"); 
                DDAMTDLR = godd.GetDecimal("Amount"); 
                DDACTNUM = godd.GetString("AccountNumber"); 
                DDTRANUM = godd.GetString("RoutingNumber"); 
                if (godd.GetString("AccountType") == "Checking")
                {
                    DDTRANS = isPreNote ? "23" : "22";
                }
                else if (godd.GetString("AccountType") == "Savings")
                {
                    DDTRANS = isPreNote ? "33" : "32";
                }
                else
                {
                    DDTRANS = "22";
                }

                IsRemainder = godd.GetBool("IsRemainder");
            }
            catch (Exception e)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", $"Error while trying to set direct deposit properties.", e);
            }
        }

        public void DeleteInfoFromGP(SqlConnection con)
        {
            if (!(con.State == System.Data.ConnectionState.Open)) con.Open();

            SqlCommand cmd = new SqlCommand("SELECT DEX_ROW_ID FROM GO_DD00200 WHERE EMPLOYID = @EMPID AND INDEX1 = @INDEX", con);
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Parameters.AddWithValue("@EMPID", EMPLOYID);
            cmd.Parameters.AddWithValue("@INDEX", INDEX1);
            int row_id = (int)cmd.ExecuteScalar();

            cmd.CommandText = "DELETE FROM GO_DD00200 WHERE EMPLOYID = @EMPID AND INDEX1 = @INDEX";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "DELETE FROM GO_EmployeeDDAInfo_CheckSums WHERE DEX_ROW_ID = @DEX";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@DEX", row_id);
            cmd.ExecuteNonQuery();


        }

        public void InsertInfoIntoGP(SqlConnection con)
        {
            if (!(con.State == System.Data.ConnectionState.Open)) con.Open();

            string sql_basic = "INSERT INTO [dbo].[GO_DD00200] ([EMPLOYID],[INDEX1],[INACTIVE],[DEDNMTHD],[DEDUCTON],[DDPRE],[DDPRECNT],[DDPCT],[DDAMTDLR],[DDACTNUM],[DDTRANUM],[DDTRANS])\n" +
                               "VALUES (@EMPLOYID,@INDEX1,@INACTIVE,@DEDNMTHD,@DEDUCTON,@DDPRE,@DDPRECNT,@DDPCT,@DDAMTDLR,@DDACTNUM,@DDTRANUM,@DDTRANS)";

            using (SqlCommand cmd = new SqlCommand(sql_basic, con))
            {
                cmd.Parameters.AddWithValue("@EMPLOYID", EMPLOYID);
                cmd.Parameters.AddWithValue("@INDEX1", INDEX1);
                cmd.Parameters.AddWithValue("@INACTIVE", INACTIVE);
                cmd.Parameters.AddWithValue("@DEDNMTHD", DEDNMTHD);
                cmd.Parameters.AddWithValue("@DEDUCTON", DEDUCTON);
                cmd.Parameters.AddWithValue("@DDPRE", DDPRE);
                cmd.Parameters.AddWithValue("@DDPRECNT", INACTIVE == 1 ? 0 : DDPRECNT);
                cmd.Parameters.AddWithValue("@DDPCT", DDPCT);
                cmd.Parameters.AddWithValue("@DDAMTDLR", DDAMTDLR);
                cmd.Parameters.AddWithValue("@DDACTNUM", DDACTNUM);
                cmd.Parameters.AddWithValue("@DDTRANUM", DDTRANUM);
                cmd.Parameters.AddWithValue("@DDTRANS", DDTRANS);
                cmd.ExecuteNonQuery();
            }
        }
        public static bool HasRemainderRows(string employeeid, SqlConnection con)
        {
            using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM GO_DD00100 WHERE EMPLOYID = @NativeID", con))
            {
                cmd.Parameters.AddWithValue("@NativeID", employeeid);
                object result = cmd.ExecuteScalar();
                return result is int && (int)result > 0;
            }
        }

        public static void InsertRemainderRowIntoGP(string employeeid, int remainderIndex, SqlConnection con)
        {
            string sql = "INSERT INTO GO_DD00100 (EMPLOYID, INACTIVE, DDREMAIN, INDEX1) " +
                         "VALUES (@EMPID, 0, @REMAIN, 0)";

            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                cmd.Parameters.AddWithValue("@EMPID", employeeid);
                cmd.Parameters.AddWithValue("@REMAIN", remainderIndex);
                cmd.ExecuteNonQuery();
            }
        }
        public static void UpdateRemainderRow(string employeeid, int remainderIndex, int inactive, SqlConnection con)
        {
            using (SqlCommand cmd = new SqlCommand("UPDATE GO_DD00100 SET DDREMAIN = @RemainderIndex, INACTIVE = @Inactive WHERE EMPLOYID = @NativeID", con))
            {
                cmd.Parameters.AddWithValue("@NativeID", employeeid);
                cmd.Parameters.AddWithValue("@RemainderIndex", remainderIndex);
                cmd.Parameters.AddWithValue("@Inactive", inactive);
                cmd.ExecuteNonQuery();
            }
        }
    }

    public class Nine41QtrYear
    {
        public int Quarter;
        public int Year;
        public DateTime QuarterEndDate
        {
            get
            {
                int month = Quarter * 3;
                DateTime monthEnd = new DateTime(Year, month, 1);
                monthEnd = monthEnd.AddMonths(1);
                monthEnd = monthEnd.AddDays(-1);
                return monthEnd.Date;
            }
        }
    }
    [Serializable]
    public class LimitingFactor
    {
        public string Name;
        public string ColumnName;
        public Dictionary<IGOConnector.TheirCompany, List<string>> LimitingValues;
        public LimitingFactor()
        {
            Name = "";
            ColumnName = "";
            LimitingValues = new Dictionary<IGOConnector.TheirCompany, List<string>>();
        }

        public LimitingFactor(string name, string columnName, Dictionary<IGOConnector.TheirCompany, List<string>> limitingValues)
        {
            Name = name;
            ColumnName = columnName;
            LimitingValues = limitingValues;
        }
        public override string ToString()
        {
            return (Name);
        }
        public override bool Equals(object obj)
        {
            if (obj is LimitingFactor)
            {
                return Name.Equals(((LimitingFactor)obj).Name);
            }
            return false;
        }
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }

    [Serializable]
    public class LimitingFactor2
    {
        public string Name;
        public string ColumnName;
        public Dictionary<string, List<string>> DBNameAndLimitingValues;
        public LimitingFactor2()
        {
            Name = "";
            ColumnName = "";
            DBNameAndLimitingValues = new Dictionary<string, List<string>>();
        }

        public LimitingFactor2(string name, string columnName, Dictionary<string, List<string>> limitingValues)
        {
            Name = name;
            ColumnName = columnName;
            DBNameAndLimitingValues = limitingValues;
        }
        public override string ToString()
        {
            return (Name);
        }
        public override bool Equals(object obj)
        {
            if (obj is LimitingFactor2)
            {
                return Name.Equals(((LimitingFactor2)obj).Name);
            }
            return false;
        }
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }

    public static class ConnectionAndRegKeyInfo
    {
        public static string[] GetConnectionInfoFromTORVORIOLogs()
        {
            string[] connectioninfo = new[] {"", "", "", ""};
            try
            {
                if (Syvetix.GSUtils.GeneralProperties.TORVORIOCorePath != null)
                {
                    if (File.Exists(Syvetix.GSUtils.GeneralProperties.TORVORIOCorePath + "\\GSCenter.log"))
                    {
                        using (StreamReader sr = new StreamReader(Syvetix.GSUtils.GeneralProperties.TORVORIOCorePath + "\\GSCenter.log"))
                        {


                            string line = sr.ReadLine();
                            while (!sr.EndOfStream)
                            {
                                if (line.Contains("argstring:"))
                                {

                                    string argstring = sr.ReadLine();
                                    if (argstring.Length > 0)
                                    {
                                        argstring = argstring.Trim();
                                        string result = "";
                                        for (int i = 0; i < argstring.Length; i++)
                                        {
                                            char c = argstring[i];
                                            result += ((char)(c ^ i)).ToString();
                                        }
                                        string[] connInfo = result.Split('~');
                                        if (connInfo.Length >= 6)
                                        {
                                            connectioninfo[0] = connInfo[0];
                                            connectioninfo[1] = connInfo[2];
                                            connectioninfo[2] = connInfo[4];

                                        }
                                    }

                                    break;
                                }
                                line = sr.ReadLine();
                            }

                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Syvetix.GSUtils.MultiLogger.WriteToLog("ABRIDGED_LOG", "Error getting connectioninfo from gsclogs", ex);
            }
            return connectioninfo;
        }
    }

    static public class GSHashRepo
    {
        public static void MakeGSHashTemp(string companyConnectionString)
        {
            using (SqlConnection connection = new SqlConnection(companyConnectionString))
            {
                connection.Open();
                using (SqlCommand sqlCommand = new SqlCommand())
                {
                    sqlCommand.Connection = connection;

                    sqlCommand.CommandText =
                        "IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GSHASH_Temp')\n" +
                        "BEGIN\n" +
                        "    DROP TABLE [dbo].[GSHASH_Temp]\n" +
                        "END";
                    sqlCommand.ExecuteNonQuery();

                    sqlCommand.CommandText =
                        "IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GSHASH_Temp')\n" +
                        "BEGIN\n" +
                        "    SELECT * INTO GSHASH_Temp FROM GSHASH\n" +
                        "END";
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        internal static void RestoreGSHashTemp(string companyConnectionString)
        {
            using (var connection = new SqlConnection(companyConnectionString))
            {
                connection.Open();
                using (var sqlCommand = new SqlCommand())
                {
                    sqlCommand.Connection = connection;

                    sqlCommand.CommandText =
                        "IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GSHASH_Temp')\n" +
                        "BEGIN\n" +
                        "    IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GSHASH')\n" +
                        "    BEGIN\n" +
                        "        TRUNCATE TABLE GSHASH;\n" +
                        "        INSERT INTO GSHASH([KEY], [VALUE]) SELECT [KEY], [VALUE] FROM GSHASH_Temp\n" +
                        "    END\n" +
                        "END";
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }
    }
}
