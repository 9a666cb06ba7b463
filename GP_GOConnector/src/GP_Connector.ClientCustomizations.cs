/*
 * Builds and runs the client-specific SQL for this payroll connector. It fills resource templates
 * for the pay records view and the benefit, deduction and earnings detail views, each limited to a
 * two-year check-date window. It empties checksum tables and applies per-parent-company view
 * replacements chosen by ParentCompanyID. Most methods work on a SqlConnection or SqlCommand the
 * caller has already opened, while UpdateBenefitActiveStatuses opens its own connection for a
 * named database. Which optional steps run depends on the instance's ParentCompanyID and on two ID
 * sets, one for skipping pay code checksum clearing and one for adding time-off extras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IGOConnector;
using System.Data.SqlClient;
using Syvetix.GSUtils;
using System.Windows.Forms;
using ElreNo;

namespace GP_GOConnector
{
    public partial class GP_Connector : IGOConnectorDataSource
    {
        /// <summary>
        /// Asks the sync web service handler whether the "BFT_HRPRConnectorDatesFix" flag is on for
        /// this company's TheirCompanyID; the result comes straight from that call, with no local
        /// caching.
        /// </summary>
        private static bool IsBenefitsHRPRConnectorDatesFixEnabled(TheirCompany companyToSync)
        {
            return GOSyncWebServiceHandler.IsFeatureEnabledForChildCompany(companyToSync.TheirCompanyID, "BFT_HRPRConnectorDatesFix");
        }

        /// <summary>
        /// Same lookup as the dates-fix check, but for the "BFT_BenefitReviewCenter" flag, keyed by
        /// the company's TheirCompanyID.
        /// </summary>
        private static bool IsBenefitsReviewCenterEnabled(TheirCompany companyToSync)
        {
            return GOSyncWebServiceHandler.IsFeatureEnabledForChildCompany(companyToSync.TheirCompanyID, "BFT_BenefitReviewCenter");
        }

        /// <summary>
        /// Empties the earnings and deduction detail checksum tables in one batch. ExecuteNonQuery
        /// needs the connection to be open already. Unlike the ClearTableChecksums overload, there
        /// is no existence check here, so a missing table makes the batch throw.
        /// </summary>
        private void TruncateAllianceChecksums(SqlConnection connection)
        {
            string truncateCommand = $@"
				TRUNCATE TABLE GO_EarningsDetail_CheckSums;
				TRUNCATE TABLE GO_DeductionDetail_CheckSums;
			";

            using (var command = new SqlCommand(truncateCommand, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Year window shared by the pay records and detail filters, which keep rows where
        /// YEAR(check date) &gt; current year - 2. With a current year of Y, checks dated in year
        /// Y-1 or later pass, and year Y-2 and earlier are dropped.
        /// </summary>
        private int YearsToLookBackForSync => 2;

        /// <summary>
        /// Get the sql for the pay records view, specific to this connector.
        /// </summary>
        private string GetPayrecordsSql(SqlCommand cmd)
        {
            // Reuses the caller's command and overwrites its CommandText twice, so cmd must
            // already have an open connection. Any text it held before the call is lost. Optional
            // column lines are gathered here, and each one ends with a comma so the template can
            // place them ahead of further columns.
            StringBuilder uncollectedFields = new StringBuilder();

            bool fICAMedFieldExists = false;
            bool payPeriodBeginDateExists = false;

            cmd.CommandText = @"
SELECT CASE WHEN EXISTS (
    SELECT TOP 1 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'UPR30100' AND COLUMN_NAME = 'Uncollected_FICAMed_TaxP'
)
THEN CAST(1 AS BIT)
ELSE CAST(0 AS BIT) END
";
            // The CASE in the probe always yields a BIT, so ExecuteScalar returns a non-null
            // boolean and the cast cannot meet DBNull. The probe matches on TABLE_NAME alone, in
            // any schema.
            fICAMedFieldExists = (bool)cmd.ExecuteScalar();

            // Second probe on the same command, this time for the pay period begin date column of
            // UPR30100.
            cmd.CommandText = @"
SELECT CASE WHEN EXISTS (
    SELECT TOP 1 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'UPR30100' AND COLUMN_NAME = 'PayPeriodBeginDate'
)
THEN CAST(1 AS BIT)
ELSE CAST(0 AS BIT) END
";
            payPeriodBeginDateExists = (bool)cmd.ExecuteScalar();

            // Only Uncollected_FICAMed_TaxP is probed. The FICASS column is added whenever the
            // FICAMed column is found.
            if (fICAMedFieldExists)
            {
                uncollectedFields.AppendLine($"Uncollected_FICAMed_TaxP AS UncollectedFICAMed,");
                uncollectedFields.AppendLine($"Uncollected_FICASS_TaxP AS UncollectedFICASS,");
            }

            // Same pattern as the FICA pair: PayPeriodEndDate is not probed and is emitted
            // whenever PayPeriodBeginDate exists.
            if (payPeriodBeginDateExists)
            {
                uncollectedFields.AppendLine($"PayPeriodBeginDate AS PeriodStartDate,");
                uncollectedFields.AppendLine($"PayPeriodEndDate AS PeriodEndDate,");
            }

            // Filter text for the template's second placeholder, built on the h alias. With the
            // window of 2 it reads "YEAR(h.CHEKDATE) > YEAR(GETDATE()) - 2".
            StringBuilder excludePayStatement = new StringBuilder($"YEAR(h.CHEKDATE) > YEAR(GETDATE()) - {this.YearsToLookBackForSync}");
            // For this one parent company ID, the filter also leaves out the row for employee 1139
            // with check number 'BEG BAL'.
            if (this.ParentCompanyID == 20977)
            {
                excludePayStatement.AppendLine("AND NOT (h.EMPLOYID = '1139' AND h.CHEKNMBR = 'BEG BAL')");
            }

            // Fills {0} with the optional column lines and {1} with the filter. Trim strips only
            // the trailing newline, so the last column line keeps its comma. If neither probe
            // found its column, {0} is empty. Because this is string.Format, any literal brace in
            // the resource template must be doubled or Format throws.
            return string.Format(Properties.Resources.GO_PRH_PayrecordsTemplate, uncollectedFields.ToString().Trim(), excludePayStatement);
        }

        private string GetDetailSql(DetailType type)
        {
            // Same two-year window as the pay records filter, but written against the t alias that
            // each detail template uses.
            StringBuilder where = new StringBuilder($"YEAR(t.CHEKDATE) > YEAR(GETDATE()) - {this.YearsToLookBackForSync}");
            string exec = string.Empty;
            // Each detail type picks its own resource template, and the shared filter goes into
            // {0}. Any DetailType value not listed leaves exec empty, and the method returns an
            // empty string.
            switch (type)
            {
                case DetailType.Benefits:
                    exec = string.Format(Properties.Resources.GO_BenefitsDetailTemplate, where);
                    break;
                case DetailType.Deductions:
                    exec = string.Format(Properties.Resources.GO_DeductionsDetailTemplate, where);
                    break;
                case DetailType.Earnings:
                    exec = string.Format(Properties.Resources.GO_EarningsDetailTemplate, where);
                    break;
            }

            return exec;
        }

        private void ClearTableChecksums(SqlConnection scon)
        {
            // The suta info checksums are cleared on every call. The overload skips any table
            // whose _CheckSums companion does not exist, so a database without one does not fail.
            this.ClearTableChecksums(scon, "GO_EmployeeSutaInfos");
            
            // Parent company IDs in this set keep their pay code checksums between syncs. Every
            // other ID has them cleared along with the others.
            if (!pcidsToNotClearEmployeePaycodeChecksumsEachSync.Contains(this.ParentCompanyID))
            {
                this.ClearTableChecksums(scon, "GO_EmployeePayCodes");
            }

            this.ClearTableChecksums(scon, "GO_EmployeeDepartments");
        }

        /// <summary>
        /// Call an sql command to create a view in the connector database that works with
        /// the sync to delete direct deposits after batches were updated.
        /// </summary>
        private void CreateDirectDepositFilterView(ProgressBar prog, SqlConnection con)
        {
            // Runs the resource script on the given connection and then moves the caller's
            // progress bar forward one step. Value++ throws if it would pass the bar's Maximum, so
            // the caller must leave room for this step.
            this.RunSqlFile(Properties.Resources.GO_DupeCheckView, con);
            prog.Value++;
            // Pumps the Windows message queue so the progress bar repaints during the long-running
            // sync.
            Application.DoEvents();
        }

        private void ClearTableChecksums(SqlConnection con, string tableName)
        {
            using (SqlCommand cmd = con.CreateCommand())
            {
                // A table name cannot be passed as a parameter to TRUNCATE, so the name is spliced
                // into the text. Any "]" in it is doubled, which keeps it one bracketed
                // identifier. Only the existence check uses a parameter.
                cmd.CommandText = $@"IF EXISTS(SELECT TOP 1 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @checksumTableName)
                                  {"TRUNCATE TABLE [dbo].[" + (tableName ?? string.Empty).Replace("]", "]]") + "_CheckSums]"}";
                // The parameter is built from the raw name. For "GO_EmployeeDepartments", the
                // check looks for GO_EmployeeDepartments_CheckSums in any schema and truncates
                // [dbo].[GO_EmployeeDepartments_CheckSums]. A null name becomes "_CheckSums" here
                // and "[dbo].[_CheckSums]" in the TRUNCATE text.
                cmd.Parameters.AddWithValue("@checksumTableName", tableName + "_CheckSums");

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.ExecuteNonQuery();
            }
        }

        private void ApplyCustomizations(string theirCompanyID, List<SyncObject> objectsToSync, SqlConnection scon)
        {
            // Statements to run after the switch, in the order they are added. Drop statements
            // come before the create scripts that need the name free.
            List<string> sql = new List<string>();

            // Settlements template whose {0} receives a database reference, optionally with a
            // server prefix; the cases below pass values such as "TMW_Live".
            string standardSettlementsSql = Properties.Resources.GO_StandardSettlementsSql;
            // Alternative settlements template with the same single {0} database placeholder, used
            // by the cases that need a different employee ID mapping.
            string settlementWithOtherEmployeeId = Properties.Resources.GO_OtherEmployeeIDSettlementsSql;

            // Runs straight away instead of being queued, and sits outside the try/catch used for
            // the queued statements. An exception thrown by RunSqlFile here therefore leaves this
            // method before any client customization runs.
            if (GOSyncWebServiceHandler.GetClientSyncsBegBals())
            {
                MultiLogger
                    .WriteToLog("ABRIDGED_LOG", "Updating PayrecordsView to remove BEG BAL checks");
                RunSqlFile(Properties.Resources.GO_PayrecordViewWithoutBEGBAL, scon);
            }

            // Picks the client-specific statements. An ID with no case, or the empty case for 3646
            // and 20554, adds nothing here, though the time-off extras check below can still add
            // SQL.
            switch (this.ParentCompanyID)
            {
                // This case runs the earnings detail script at once but only queues the second
                // script, so the two run in separate steps.
                case 27621:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 01 Earnings Detail View");
                    RunSqlFile(Properties.Resources.GO_BriteRexEarnings, scon);

                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 02 View");
                    sql.Add(Properties.Resources.GO_FendaTroClubs);
                    break;
                // Typical settlements replacement: drop GO_Settlements if present, then create it
                // from the standard template pointed at the given database. CREATE VIEW would fail
                // if the old view were still there.
                case 17629:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 03 Settlements view");

                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "TMW_Live")
                    });
                    break;
                case 35668:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Sample Client 04 Settlements view");

                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "[SQL].[tmw_live]")
                    });
                    break;
                case 44601:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 05 Settlements view");

                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "TMW_Live")
                    });
                    break;
                case 20698:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 06 Settlements view");

                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(settlementWithOtherEmployeeId, "TMW_System")
                    });
                    break;
                case 29692:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 07 Settlements view");

                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        Properties.Resources.GO_MeldeLio
                    });
                    break;
                case 20941:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 08 Settlements view");

                    // For this parent ID the source database depends on the child company code.
                    // "SIMPL" and "TTL" each get a settlements view, and any other code, including
                    // null, adds nothing.
                    if (theirCompanyID == "SIMPL")
                    {
                        sql.AddRange(new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                            string.Format(standardSettlementsSql, "TMW_SIMPLEX")
                        });
                    }
                    else if (theirCompanyID == "TTL")
                    {
                        sql.AddRange(new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                            string.Format(standardSettlementsSql, "TMW_LIVE")
                        });
                    }
                    break;
                // Here the drop is followed by a whole resource script instead of a formatted
                // template, so the resource itself supplies the new settlements definition.
                case 5308:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 09 Settlements view");

                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        Properties.Resources.GO_MelveVan,
                    });
                    break;
                case 18633:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 10 Settlements view");

                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "VNT_TMW")
                    });
                    break;
                case 18421:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 11 Settlements view");

                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "[TMW-SERVER].STI_LIVE")
                    });

                    break;
                case 11229:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 12 Settlements view");

                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(settlementWithOtherEmployeeId, "[TMW].TMW_Live")
                    });
                    break;
                case 37565:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Creating custom Sample Client 13 Settlements view");
                    // Both the settlements replacement and an extra resource script are queued,
                    // and they run in that order.
                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "TMW_LIVE")
                    });

                    sql.AddRange(new[] { Properties.Resources.GO_SolnoRel });
                    break;
                case 18072:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 14 Custom View");
                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_AlnoBex') DROP VIEW GO_AlnoBex;",
                        Properties.Resources.GO_AlnoBex
                    });
                    break;
                case 20573:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 15 Custom View");
                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_BraviDor') DROP VIEW GO_BraviDor;",
                        Properties.Resources.GO_BraviDor
                    });
                    break;
                case 18498:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 16 Custom View");
                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_ZendaZa') DROP VIEW GO_ZendaZa;",
                        Properties.Resources.GO_ZendaZa
                    });
                    break;
                // Two parent company IDs share this case and get the same custom view.
                case 15255:
                case 27572:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 17 Custom View");

                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_ZentaTix') DROP VIEW GO_ZentaTix;",
                        Properties.Resources.GO_ZentaTix
                    });
                    break;
                case 18347:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 18 Custom View");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_QuavivelManagement') DROP VIEW GO_QuavivelManagement;",
                            Properties.Resources.GO_QuavivelManagement
                        }
                    );
                    break;
                case 15035:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 19 Custom View");
                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_PrideRel') DROP VIEW GO_PrideRel;",
                            Properties.Resources.GO_PrideRel
                        }
                    );
                    break;
                case 21000:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 20 Custom View");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Garsaria') DROP VIEW GO_Garsaria;",
                            Properties.Resources.GO_Garsaria
                        }
                    );
                    break;
                case 1336:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 21 Custom View");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_AlreVan') DROP VIEW GO_AlreVan;",
                            Properties.Resources.GO_AlreVan
                        }
                    );
                    break;
                case 27173:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 22 Custom View");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_CybeTia') DROP VIEW GO_CybeTia;",
                            Properties.Resources.GO_CybeTia
                        }
                    );
                    break;
                case 14752:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 23 Custom View");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_TorteVel') DROP VIEW GO_TorteVel;",
                            Properties.Resources.GO_TorteVel
                        }
                    );
                    break;
                case 16313:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Sample Client 24 Settlements view");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                            string.Format(standardSettlementsSql, "[DST].TMWApps")
                        }
                    );
                    break;
                case 30596:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Sample Client 25 Settlements view");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                            string.Format(standardSettlementsSql, "[sqlhost1.example].TMW_live")
                        }
                    );
                    break;
                case 17374:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 26 Custom View");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_NORSABEX_ContractYTDHours') DROP VIEW GO_NORSABEX_ContractYTDHours;",
                            Properties.Resources.GO_QuaveTix
                        }
                    );
                    break;
                case 1581:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 27 Custom View");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_ZaltaTo') DROP VIEW GO_ZaltaTo;",
                            Properties.Resources.GO_ZaltaTo
                        }
                    );
                    break;
                case 32730:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 28 Custom View");

                    // Drops the pay records view before running the resource. The resource's SQL
                    // therefore runs with that view absent, and any view of that name it creates
                    // replaces the one built from the standard template.
                    sql.AddRange(
                        new[] {
                            "IF EXISTS (select * from sysobjects WHERE name = 'GO_PayRecordsView') DROP VIEW GO_PayRecordsView;",
                            Properties.Resources.GO_Jaldaro
                        }
                    );
                    break;
                case 29818:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 29 Custom Expense Downsync");
                    // Two separate scripts, queued so they run in order. There is no drop step for
                    // this case.
                    sql.AddRange(
                        new[] {
                            Properties.Resources.GO_JalraNor_DownloadExpenseReports,
                            Properties.Resources.GO_JalraNor_DownloadTimeSheets
                        }
                    );
                    break;
                case 9473:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 30 Customization to pull leave balance info");
                    sql.AddRange(
                        new[] {
                            Properties.Resources.GO_Belvovik
                        }
                    );
                    break;
                case 36311:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 31 Customization to pull Lunch Punches");
                    sql.AddRange(
                        new[] {
                            Properties.Resources.GO_Welsatec
                        }
                    );
                    break;
                case 17595:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 32 Custom Settlements View");
                    sql.AddRange(
                        new[] {
                            Properties.Resources.GO_LorvolioSettlements
                        }
                    );
                    break;
                case 17208:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 33 CLM Custom View");
                    sql.AddRange(
                        new[] {
                            Properties.Resources.GO_LORLATIX_CLM_Paystub
                        }
                    );
                    break;
                case 36843:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 34 Custom Paystub View");

                    // Two statements are queued here, and the second one is logged separately as
                    // the custom time-off values procedure.
                    sql.AddRange(new[] { Properties.Resources.GO_TheFenraVio_Paystub });
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Applying custom time off values sproc.");
                    sql.Add(Properties.Resources.CustomTimeOffValues);
                    break;
                case 43301:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 35 Custom Compensation Views");

                    sql.AddRange(new[] { Properties.Resources.GO_Weltara_CompSlipHeader });
                    sql.AddRange(new[] { Properties.Resources.GO_Weltara_CompSlipLine });
                    break;
                case 15823:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 36 Custom Pay Statement Views");

                    sql.AddRange(new[] { Properties.Resources.GO_RalvoTro_CustomPayStatement });
                    break;
                // Uses placeholder server and database names in the template. The drop statement
                // spans two lines, which SQL Server accepts as one batch.
                case 12345: // Internal Test GO Builder
                    MultiLogger
                       .WriteToLog("ABRIDGED_LOG", "Test Company Settlements view");

                    sql.AddRange(
                        new[] {
                            $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') 
                                                        DROP VIEW GO_Settlements;",
                            string.Format(standardSettlementsSql, "[FullyQualifiedServerName].[TMWDatabaseName]")
                        }
                    );
                    break;
                case 18723:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding custom GO_TorvoTor_CompanyStateW2Infos view for Sample Client 37");

                    sql.AddRange(new[] { Properties.Resources.GO_TorvoTor_CompanyStateW2Infos });
                    break;
                // This case adds no view. It empties the company locations checksum table, if it
                // exists, on every run of these customizations.
                case 16454: // GO_CompanyLocations_CheckSums are not working correctly
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Adding Sample Client 38 customization to always sync company locations");
                    sql.Add(
                        @"IF EXISTS(SELECT TOP 1 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_CompanyLocations_CheckSums')
                                     BEGIN
                                         TRUNCATE TABLE [GO_CompanyLocations_CheckSums]
                                     END");
                    break;
                case 36064:
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding Sample Client 39 settlements customization");
                    sql.Add(Properties.Resources.GO_MireTecSettlements);
                    break;
                case 16412:
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding Sample Client 40 GO_Employees customization");
                    sql.Add(Properties.Resources.GO_DrasaFen);
                    break;
                // These IDs match on purpose but queue nothing, which behaves the same as an ID
                // with no case.
                case 3646:
                case 20554:
                    break;
                case 43432:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Sample Client 41 Settlements view");

                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "TMW_Live")
                    });
                    break;
                case 14560:
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Applying Sample Client 42 customization.");
                    sql.Add(Properties.Resources.GO_TorriLia);
                    break;
                case 18247:
                    MultiLogger
                        .WriteToLog("ABRIDGED_LOG", "Altering Sample Client 43 Settlements view");
                    sql.Add(Properties.Resources.GO_GarranorSettlements);
                    break;
                case 47672:
                    MultiLogger
                       .WriteToLog("ABRIDGED_LOG", "Sample Client 44 Settlements view");

                    sql.AddRange(new[] {
                        $@"IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "TMW_Live")
                    });
                    break;
                case 15965:
                    MultiLogger
                       .WriteToLog("ABRIDGED_LOG", "Sample Client 45 Settlements view");

                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "TMW_Live")
                    });
                    break;
                case 635:
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding Sample Client 46 customization to limit GO_EmployeeSutaInfos to the current year");
                    sql.Add(Properties.Resources.GO_Ixdano_EmployeeSutaInfos);
                    break;
                case 15462:
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Sample Client 47 Settlements view");
                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(standardSettlementsSql, "[sqlhost2.example].TMW_Live")
                    });
                    break;
                case 28146:
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Sample Client 48 Settlements view");

                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(settlementWithOtherEmployeeId, "[sqlhost3.example].[TMW_CTS]")
                    });
                    break;
                case 16891:
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Sample Client 49 (PCID 16891) TRC Customization for Reducing Hours");
                    sql.Add(Properties.Resources.GO_ZALTANIA_DownloadTimeSheets);
                    break;
                case 17288:
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Sample Client 50 Settlements view");

                    sql.AddRange(new[] {
                        "IF EXISTS (select * from sysobjects WHERE name = 'GO_Settlements') DROP VIEW GO_Settlements;",
                        string.Format(settlementWithOtherEmployeeId, "[sqlhost4.example].[TMW_Live]")
                    });
                    break;
            }

            // Runs after the switch, so an ID in this set gets the time-off extras script as well
            // as any statements from its own case.
            if (pcidsToGetCLMTimeOffExtras.Contains(this.ParentCompanyID))
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding CLM Timee Off extras customization to get extra time off balance information.");
                sql.Add(Properties.Resources.GO_CLM_TimeOffExtras);
            }

            // Each statement runs on its own through RunSqlFile. A failure, whether thrown or
            // returned as text, is logged and the loop moves on. Later statements still run even
            // if an earlier drop or create failed.
            foreach (var cmd in sql)
            {
                // The full SQL text is written to the log before each run, so the error lines that
                // follow can be matched to their statement.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Running custom sql: " + cmd);
                string exception = String.Empty;
                try
                {
                    // RunSqlFile can report a failure in two ways, by throwing or by returning a
                    // non-empty message. Both are handled below.
                    exception = RunSqlFile(cmd, scon);
                }
                catch (Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error occurred in the above sql (continuing): ", ex);
                }
                // A returned message is logged the same way as a caught exception. An empty or
                // null return counts as success.
                if (!string.IsNullOrEmpty(exception))
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error occurred in the above sql (continuing): ", exception);
                }
            }
        }

        private void UpdateBenefitActiveStatuses(string database)
        {
            // Builds its own connection from the settings for the named database and disposes it
            // when done. The caller's open connections are neither used nor changed.
            using (SqlConnection connection = new SqlConnection(settings.CompanyConnectionString(database)))
            {
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }
                
                // Calls the stored procedure by name with no parameters. The procedure has to
                // exist already in that database, or ExecuteNonQuery throws, and nothing here
                // catches it.
                using (SqlCommand command = new SqlCommand("GO_UpdateBenefitActiveStatuses", connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
