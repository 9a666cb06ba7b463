/*
 * Reshapes and reads year-end reporting data held in this DataSet. The copy routine walks every
 * Vendor1099Info row and picks a case by the row's Type text. In each case it fills named fields
 * from numbered Box columns, but only where the named field is still blank, and then it can blank
 * every Box column; the copy has to run before the blanking, since the boxes are its only source.
 * The reporting-date property reads the single submitter row of CompanyInfoTable. Two nested
 * classes hold data: a record tying a form type and box code to a field name, data type and year,
 * and a class that loads an employee's SUTA wage amounts from a row and then runs a calculation
 * over them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;

namespace Syvetix
{
    public partial class MagDataSet : DataSet
    {
        /// <summary>
        /// This function copies existing data from xml box columns to separate columns for easier extensibility
        /// </summary>
        /// <param name="deletePriorValues"></param>
        public void Copy1099InfoFromBoxesToNewColumns(bool deletePriorValues = true)
        {
            // Every row is changed in place and nothing is accepted or saved here, so the edits
            // stay as pending row changes until the caller commits them. Every column named below
            // must exist in the Vendor1099Info table, because reading an unknown column name from
            // a DataRow throws an ArgumentException; that would stop the loop partway, with
            // earlier rows already changed.
            foreach (DataRow r in Vendor1099Info.Rows)
            {
                // A blank Type cell reads back as DBNull.Value, which is not null, so such a row
                // passes this test. It matches no case below, so its Box columns are left as they
                // are.
                if (r["Type"] != null)
                {
                    // Matching is exact and case-sensitive on the Type text. A value such as
                    // "misc" or "1099-MISC" matches no case, so no named field is filled for it,
                    // and its boxes are not cleared by the step after the switch.
                    switch (r["Type"].ToString())
                    {
                        // Every assignment in every case follows one rule: a named field that is
                        // null, DBNull or empty text is filled from its box, and any other value
                        // is kept, so running the copy twice does not overwrite data. Example:
                        // Rents empty and Box1 holding 1200.00 gives Rents 1200.00, while Rents
                        // already 900.00 stays 900.00 and Box1 is ignored. If the box itself is
                        // empty, the named field simply takes that empty value. This case reads no
                        // Box11 or Box12.
                        case "MISC":
                            r["Rents"] = r["Rents"] == null || r["Rents"].ToString() == string.Empty ? r["Box1"] : r["Rents"];
                            r["Royalties"] = r["Royalties"] == null || r["Royalties"].ToString() == string.Empty ? r["Box2"] : r["Royalties"];
                            r["OtherIncome"] = r["OtherIncome"] == null || r["OtherIncome"].ToString() == string.Empty ? r["Box3"] : r["OtherIncome"];
                            r["FederalIncomeTaxWithheld"] = r["FederalIncomeTaxWithheld"] == null || r["FederalIncomeTaxWithheld"].ToString() == string.Empty ? r["Box4"] : r["FederalIncomeTaxWithheld"];
                            r["FishingBoatProceeds"] = r["FishingBoatProceeds"] == null || r["FishingBoatProceeds"].ToString() == string.Empty ? r["Box5"] : r["FishingBoatProceeds"];
                            r["MedicalAndHealthCarePayments"] = r["MedicalAndHealthCarePayments"] == null || r["MedicalAndHealthCarePayments"].ToString() == string.Empty ? r["Box6"] : r["MedicalAndHealthCarePayments"];
                            r["NonEmployeeCompensation"] = r["NonEmployeeCompensation"] == null || r["NonEmployeeCompensation"].ToString() == string.Empty ? r["Box7"] : r["NonEmployeeCompensation"];
                            r["SubstitutePaymentsInLieuOfDividends"] = r["SubstitutePaymentsInLieuOfDividends"] == null || r["SubstitutePaymentsInLieuOfDividends"].ToString() == string.Empty ? r["Box8"] : r["SubstitutePaymentsInLieuOfDividends"];
                            r["DirectSalesIndicator"] = r["DirectSalesIndicator"] == null || r["DirectSalesIndicator"].ToString() == string.Empty ? r["Box9"] : r["DirectSalesIndicator"];
                            r["CropInsuranceProceeds"] = r["CropInsuranceProceeds"] == null || r["CropInsuranceProceeds"].ToString() == string.Empty ? r["Box10"] : r["CropInsuranceProceeds"];
                            r["ExcessGoldenParachutePayments"] = r["ExcessGoldenParachutePayments"] == null || r["ExcessGoldenParachutePayments"].ToString() == string.Empty ? r["Box13"] : r["ExcessGoldenParachutePayments"];
                            r["GrossProceedsPaidToAttorney"] = r["GrossProceedsPaidToAttorney"] == null || r["GrossProceedsPaidToAttorney"].ToString() == string.Empty ? r["Box14"] : r["GrossProceedsPaidToAttorney"];
                            r["Section409ADeferrals"] = r["Section409ADeferrals"] == null || r["Section409ADeferrals"].ToString() == string.Empty ? r["Box15a"] : r["Section409ADeferrals"];
                            r["Section409AIncome"] = r["Section409AIncome"] == null || r["Section409AIncome"].ToString() == string.Empty ? r["Box15b"] : r["Section409AIncome"];
                            r["StateTaxWithheld"] = r["StateTaxWithheld"] == null || r["StateTaxWithheld"].ToString() == string.Empty ? r["Box16"] : r["StateTaxWithheld"];
                            r["StatePayerNumber"] = r["StatePayerNumber"] == null || r["StatePayerNumber"].ToString() == string.Empty ? r["Box17"] : r["StatePayerNumber"];
                            r["StateIncome"] = r["StateIncome"] == null || r["StateIncome"].ToString() == string.Empty ? r["Box18"] : r["StateIncome"];
                            break;

                        // The DIV boxes carry letter suffixes from Box1a to Box2d and map one to
                        // one. The state payer number comes from Box13 and state tax withheld from
                        // Box14, which is the reverse of the INT order below, so box numbers must
                        // not be copied from one case to another.
                        case "DIV":
                            r["OrdinaryDividends"] = r["OrdinaryDividends"] == null || r["OrdinaryDividends"].ToString() == string.Empty ? r["Box1a"] : r["OrdinaryDividends"];
                            r["QualifiedDividends"] = r["QualifiedDividends"] == null || r["QualifiedDividends"].ToString() == string.Empty ? r["Box1b"] : r["QualifiedDividends"];
                            r["CapitalGainDistribution"] = r["CapitalGainDistribution"] == null || r["CapitalGainDistribution"].ToString() == string.Empty ? r["Box2a"] : r["CapitalGainDistribution"];
                            r["UnrecapturedSection1250Gain"] = r["UnrecapturedSection1250Gain"] == null || r["UnrecapturedSection1250Gain"].ToString() == string.Empty ? r["Box2b"] : r["UnrecapturedSection1250Gain"];
                            r["Section1202Gain"] = r["Section1202Gain"] == null || r["Section1202Gain"].ToString() == string.Empty ? r["Box2c"] : r["Section1202Gain"];
                            r["CollectiblesGain"] = r["CollectiblesGain"] == null || r["CollectiblesGain"].ToString() == string.Empty ? r["Box2d"] : r["CollectiblesGain"];
                            r["NondividendDistributions"] = r["NondividendDistributions"] == null || r["NondividendDistributions"].ToString() == string.Empty ? r["Box3"] : r["NondividendDistributions"];
                            r["FederalIncomeTaxWithheld"] = r["FederalIncomeTaxWithheld"] == null || r["FederalIncomeTaxWithheld"].ToString() == string.Empty ? r["Box4"] : r["FederalIncomeTaxWithheld"];
                            r["Section199ADividends"] = r["Section199ADividends"] == null || r["Section199ADividends"].ToString() == string.Empty ? r["Box5"] : r["Section199ADividends"];
                            r["InvestmentExpenses"] = r["InvestmentExpenses"] == null || r["InvestmentExpenses"].ToString() == string.Empty ? r["Box6"] : r["InvestmentExpenses"];
                            r["ForeignTaxPaid"] = r["ForeignTaxPaid"] == null || r["ForeignTaxPaid"].ToString() == string.Empty ? r["Box7"] : r["ForeignTaxPaid"];
                            r["ForeignCountry"] = r["ForeignCountry"] == null || r["ForeignCountry"].ToString() == string.Empty ? r["Box8"] : r["ForeignCountry"];
                            r["CashLiquidationDistributions"] = r["CashLiquidationDistributions"] == null || r["CashLiquidationDistributions"].ToString() == string.Empty ? r["Box9"] : r["CashLiquidationDistributions"];
                            r["NonCashLiquidationDistributions"] = r["NonCashLiquidationDistributions"] == null || r["NonCashLiquidationDistributions"].ToString() == string.Empty ? r["Box10"] : r["NonCashLiquidationDistributions"];
                            r["TaxExemptInterest"] = r["TaxExemptInterest"] == null || r["TaxExemptInterest"].ToString() == string.Empty ? r["Box11"] : r["TaxExemptInterest"];
                            r["SpecifiedPrivateBondInterest"] = r["SpecifiedPrivateBondInterest"] == null || r["SpecifiedPrivateBondInterest"].ToString() == string.Empty ? r["Box12"] : r["SpecifiedPrivateBondInterest"];
                            r["StatePayerNumber"] = r["StatePayerNumber"] == null || r["StatePayerNumber"].ToString() == string.Empty ? r["Box13"] : r["StatePayerNumber"];
                            r["StateTaxWithheld"] = r["StateTaxWithheld"] == null || r["StateTaxWithheld"].ToString() == string.Empty ? r["Box14"] : r["StateTaxWithheld"];
                            break;

                        // For INT, Box10 fills CUSIPNumber and Box11 is read by no field. The
                        // state payer number and state withholding come from Box12 and Box13.
                        case "INT":
                            r["InterestIncome"] = r["InterestIncome"] == null || r["InterestIncome"].ToString() == string.Empty ? r["Box1"] : r["InterestIncome"];
                            r["EarlyWithdrawalPenalty"] = r["EarlyWithdrawalPenalty"] == null || r["EarlyWithdrawalPenalty"].ToString() == string.Empty ? r["Box2"] : r["EarlyWithdrawalPenalty"];
                            r["InterestOnBonds"] = r["InterestOnBonds"] == null || r["InterestOnBonds"].ToString() == string.Empty ? r["Box3"] : r["InterestOnBonds"];
                            r["FederalIncomeTaxWithheld"] = r["FederalIncomeTaxWithheld"] == null || r["FederalIncomeTaxWithheld"].ToString() == string.Empty ? r["Box4"] : r["FederalIncomeTaxWithheld"];
                            r["InvestmentExpenses"] = r["InvestmentExpenses"] == null || r["InvestmentExpenses"].ToString() == string.Empty ? r["Box5"] : r["InvestmentExpenses"];
                            r["ForeignTaxPaid"] = r["ForeignTaxPaid"] == null || r["ForeignTaxPaid"].ToString() == string.Empty ? r["Box6"] : r["ForeignTaxPaid"];
                            r["ForeignCountry"] = r["ForeignCountry"] == null || r["ForeignCountry"].ToString() == string.Empty ? r["Box7"] : r["ForeignCountry"];
                            r["TaxExemptInterest"] = r["TaxExemptInterest"] == null || r["TaxExemptInterest"].ToString() == string.Empty ? r["Box8"] : r["TaxExemptInterest"];
                            r["SpecifiedPrivateBondInterest"] = r["SpecifiedPrivateBondInterest"] == null || r["SpecifiedPrivateBondInterest"].ToString() == string.Empty ? r["Box9"] : r["SpecifiedPrivateBondInterest"];
                            r["CUSIPNumber"] = r["CUSIPNumber"] == null || r["CUSIPNumber"].ToString() == string.Empty ? r["Box10"] : r["CUSIPNumber"];
                            r["StatePayerNumber"] = r["StatePayerNumber"] == null || r["StatePayerNumber"].ToString() == string.Empty ? r["Box12"] : r["StatePayerNumber"];
                            r["StateTaxWithheld"] = r["StateTaxWithheld"] == null || r["StateTaxWithheld"].ToString() == string.Empty ? r["Box13"] : r["StateTaxWithheld"];
                            break;

                        // Box1 feeds both GrossWinnings and ReportableWinnings, so after the copy
                        // the two hold the same value unless one was already set. Box9 is skipped
                        // and Window reads Box10.
                        case "W-2G":
                            r["GrossWinnings"] = r["GrossWinnings"] == null || r["GrossWinnings"].ToString() == string.Empty ? r["Box1"] : r["GrossWinnings"];
                            r["ReportableWinnings"] = r["ReportableWinnings"] == null || r["ReportableWinnings"].ToString() == string.Empty ? r["Box1"] : r["ReportableWinnings"];
                            r["FederalIncomeTaxWithheld"] = r["FederalIncomeTaxWithheld"] == null || r["FederalIncomeTaxWithheld"].ToString() == string.Empty ? r["Box2"] : r["FederalIncomeTaxWithheld"];
                            r["TypeOfWager"] = r["TypeOfWager"] == null || r["TypeOfWager"].ToString() == string.Empty ? r["Box3"] : r["TypeOfWager"];
                            r["DateWon"] = r["DateWon"] == null || r["DateWon"].ToString() == string.Empty ? r["Box4"] : r["DateWon"];
                            r["Transaction"] = r["Transaction"] == null || r["Transaction"].ToString() == string.Empty ? r["Box5"] : r["Transaction"];
                            r["Race"] = r["Race"] == null || r["Race"].ToString() == string.Empty ? r["Box6"] : r["Race"];
                            r["WinningsFromIdenticalWagers"] = r["WinningsFromIdenticalWagers"] == null || r["WinningsFromIdenticalWagers"].ToString() == string.Empty ? r["Box7"] : r["WinningsFromIdenticalWagers"];
                            r["Cashier"] = r["Cashier"] == null || r["Cashier"].ToString() == string.Empty ? r["Box8"] : r["Cashier"];
                            r["Window"] = r["Window"] == null || r["Window"].ToString() == string.Empty ? r["Box10"] : r["Window"];
                            r["FirstID"] = r["FirstID"] == null || r["FirstID"].ToString() == string.Empty ? r["Box11"] : r["FirstID"];
                            r["SecondID"] = r["SecondID"] == null || r["SecondID"].ToString() == string.Empty ? r["Box12"] : r["SecondID"];
                            r["StatePayerNumber"] = r["StatePayerNumber"] == null || r["StatePayerNumber"].ToString() == string.Empty ? r["Box13"] : r["StatePayerNumber"];
                            r["StateTaxWithheld"] = r["StateTaxWithheld"] == null || r["StateTaxWithheld"].ToString() == string.Empty ? r["Box14"] : r["StateTaxWithheld"];
                            break;

                        // Here state tax withheld comes from Box12 and the state payer number from
                        // Box13, the opposite of DIV, and Box4 feeds FederalIncomeTaxWithheld. Suffixed boxes such as
                        // Box7b, Box8b, Box9a and Box9b each feed their own field.
                        case "R":
                            r["GrossDistribution"] = r["GrossDistribution"] == null || r["GrossDistribution"].ToString() == string.Empty ? r["Box1"] : r["GrossDistribution"];
                            r["TaxableAmount"] = r["TaxableAmount"] == null || r["TaxableAmount"].ToString() == string.Empty ? r["Box2a"] : r["TaxableAmount"];
                            r["TaxableAmountNotDeterminedIndicator"] = r["TaxableAmountNotDeterminedIndicator"] == null || r["TaxableAmountNotDeterminedIndicator"].ToString() == string.Empty ? r["Box2b"] : r["TaxableAmountNotDeterminedIndicator"];
                            r["TotalDistributionIndicator"] = r["TotalDistributionIndicator"] == null || r["TotalDistributionIndicator"].ToString() == string.Empty ? r["Box2c"] : r["TotalDistributionIndicator"];
                            r["CapitalGain"] = r["CapitalGain"] == null || r["CapitalGain"].ToString() == string.Empty ? r["Box3"] : r["CapitalGain"];
                            r["FederalIncomeTaxWithheld"] = r["FederalIncomeTaxWithheld"] == null || r["FederalIncomeTaxWithheld"].ToString() == string.Empty ? r["Box4"] : r["FederalIncomeTaxWithheld"];
                            r["EmployeeContributions"] = r["EmployeeContributions"] == null || r["EmployeeContributions"].ToString() == string.Empty ? r["Box5"] : r["EmployeeContributions"];
                            r["NetUnrealizedAppreciation"] = r["NetUnrealizedAppreciation"] == null || r["NetUnrealizedAppreciation"].ToString() == string.Empty ? r["Box6"] : r["NetUnrealizedAppreciation"];
                            r["DistributionCodes"] = r["DistributionCodes"] == null || r["DistributionCodes"].ToString() == string.Empty ? r["Box7"] : r["DistributionCodes"];
                            r["IraSepSimpleIndicator"] = r["IraSepSimpleIndicator"] == null || r["IraSepSimpleIndicator"].ToString() == string.Empty ? r["Box7b"] : r["IraSepSimpleIndicator"];
                            r["Other"] = r["Other"] == null || r["Other"].ToString() == string.Empty ? r["Box8"] : r["Other"];
                            r["OtherPercentage"] = r["OtherPercentage"] == null || r["OtherPercentage"].ToString() == string.Empty ? r["Box8b"] : r["OtherPercentage"];
                            r["PercentageOfTotalDistribution"] = r["PercentageOfTotalDistribution"] == null || r["PercentageOfTotalDistribution"].ToString() == string.Empty ? r["Box9a"] : r["PercentageOfTotalDistribution"];
                            r["TotalEmployeeContributions"] = r["TotalEmployeeContributions"] == null || r["TotalEmployeeContributions"].ToString() == string.Empty ? r["Box9b"] : r["TotalEmployeeContributions"];
                            r["AmountAllocableToIRR"] = r["AmountAllocableToIRR"] == null || r["AmountAllocableToIRR"].ToString() == string.Empty ? r["Box10"] : r["AmountAllocableToIRR"];
                            r["FirstYearRothContribution"] = r["FirstYearRothContribution"] == null || r["FirstYearRothContribution"].ToString() == string.Empty ? r["Box11"] : r["FirstYearRothContribution"];
                            r["StateTaxWithheld"] = r["StateTaxWithheld"] == null || r["StateTaxWithheld"].ToString() == string.Empty ? r["Box12"] : r["StateTaxWithheld"];
                            r["StatePayerNumber"] = r["StatePayerNumber"] == null || r["StatePayerNumber"].ToString() == string.Empty ? r["Box13"] : r["StatePayerNumber"];
                            r["StateDistribution"] = r["StateDistribution"] == null || r["StateDistribution"].ToString() == string.Empty ? r["Box14"] : r["StateDistribution"];
                            r["LocalTaxWithheld"] = r["LocalTaxWithheld"] == null || r["LocalTaxWithheld"].ToString() == string.Empty ? r["Box15"] : r["LocalTaxWithheld"];
                            r["NameOfLocality"] = r["NameOfLocality"] == null || r["NameOfLocality"].ToString() == string.Empty ? r["Box16"] : r["NameOfLocality"];
                            r["LocalDistribution"] = r["LocalDistribution"] == null || r["LocalDistribution"].ToString() == string.Empty ? r["Box17"] : r["LocalDistribution"];
                            break;

                        // The three estate address lines come from Box3, Box3b and Box3c. This
                        // case reads no box past Box5.
                        case "S":
                            r["DateOfClosing"] = r["DateOfClosing"] == null || r["DateOfClosing"].ToString() == string.Empty ? r["Box1"] : r["DateOfClosing"];
                            r["GrossProceeds"] = r["GrossProceeds"] == null || r["GrossProceeds"].ToString() == string.Empty ? r["Box2"] : r["GrossProceeds"];
                            r["EstateAddress1"] = r["EstateAddress1"] == null || r["EstateAddress1"].ToString() == string.Empty ? r["Box3"] : r["EstateAddress1"];
                            r["EstateAddress2"] = r["EstateAddress2"] == null || r["EstateAddress2"].ToString() == string.Empty ? r["Box3b"] : r["EstateAddress2"];
                            r["EstateAddress3"] = r["EstateAddress3"] == null || r["EstateAddress3"].ToString() == string.Empty ? r["Box3c"] : r["EstateAddress3"];
                            r["PropertyOrServicesIndicator"] = r["PropertyOrServicesIndicator"] == null || r["PropertyOrServicesIndicator"].ToString() == string.Empty ? r["Box4"] : r["PropertyOrServicesIndicator"];
                            r["BuyersPartOfRealEstateTax"] = r["BuyersPartOfRealEstateTax"] == null || r["BuyersPartOfRealEstateTax"].ToString() == string.Empty ? r["Box5"] : r["BuyersPartOfRealEstateTax"];
                            break;

                        // Only Box1 and the monthly boxes Box5a to Box5d are read, giving January
                        // to April. No other Box column on such a row is copied anywhere before
                        // the clearing step.
                        case "K":
                            r["GrossMerchantPayments"] = r["GrossMerchantPayments"] == null || r["GrossMerchantPayments"].ToString() == string.Empty ? r["Box1"] : r["GrossMerchantPayments"];
                            r["JanuaryGrossPayments"] = r["JanuaryGrossPayments"] == null || r["JanuaryGrossPayments"].ToString() == string.Empty ? r["Box5a"] : r["JanuaryGrossPayments"];
                            r["FebruaryGrossPayments"] = r["FebruaryGrossPayments"] == null || r["FebruaryGrossPayments"].ToString() == string.Empty ? r["Box5b"] : r["FebruaryGrossPayments"];
                            r["MarchGrossPayments"] = r["MarchGrossPayments"] == null || r["MarchGrossPayments"].ToString() == string.Empty ? r["Box5c"] : r["MarchGrossPayments"];
                            r["AprilGrossPayments"] = r["AprilGrossPayments"] == null || r["AprilGrossPayments"].ToString() == string.Empty ? r["Box5d"] : r["AprilGrossPayments"];
                            break;

                        // PATR maps Box1 to Box10 in order with no gaps. As in MISC, DIV, INT and
                        // W-2G, Box4 feeds FederalIncomeTaxWithheld.
                        case "PATR":
                            r["PatronageDividends"] = r["PatronageDividends"] == null || r["PatronageDividends"].ToString() == string.Empty ? r["Box1"] : r["PatronageDividends"];
                            r["NonPatronageDividends"] = r["NonPatronageDividends"] == null || r["NonPatronageDividends"].ToString() == string.Empty ? r["Box2"] : r["NonPatronageDividends"];
                            r["PerUnitRetainAllocations"] = r["PerUnitRetainAllocations"] == null || r["PerUnitRetainAllocations"].ToString() == string.Empty ? r["Box3"] : r["PerUnitRetainAllocations"];
                            r["FederalIncomeTaxWithheld"] = r["FederalIncomeTaxWithheld"] == null || r["FederalIncomeTaxWithheld"].ToString() == string.Empty ? r["Box4"] : r["FederalIncomeTaxWithheld"];
                            r["RedemptionOfNonqualifiedNotices"] = r["RedemptionOfNonqualifiedNotices"] == null || r["RedemptionOfNonqualifiedNotices"].ToString() == string.Empty ? r["Box5"] : r["RedemptionOfNonqualifiedNotices"];
                            r["DomesticProductionActivitiesDeduction"] = r["DomesticProductionActivitiesDeduction"] == null || r["DomesticProductionActivitiesDeduction"].ToString() == string.Empty ? r["Box6"] : r["DomesticProductionActivitiesDeduction"];
                            r["InvestmentCredit"] = r["InvestmentCredit"] == null || r["InvestmentCredit"].ToString() == string.Empty ? r["Box7"] : r["InvestmentCredit"];
                            r["WorkOpportunityCredit"] = r["WorkOpportunityCredit"] == null || r["WorkOpportunityCredit"].ToString() == string.Empty ? r["Box8"] : r["WorkOpportunityCredit"];
                            r["PatronsAMTAdjustment"] = r["PatronsAMTAdjustment"] == null || r["PatronsAMTAdjustment"].ToString() == string.Empty ? r["Box9"] : r["PatronsAMTAdjustment"];
                            r["OtherCreditsAndDeductions"] = r["OtherCreditsAndDeductions"] == null || r["OtherCreditsAndDeductions"].ToString() == string.Empty ? r["Box10"] : r["OtherCreditsAndDeductions"];
                            break;

                        // OID skips Box5 and Box8. The state payer number comes from Box9 and
                        // state withholding from Box10.
                        case "OID":
                            r["OriginalIssueDiscountCurrentYear"] = r["OriginalIssueDiscountCurrentYear"] == null || r["OriginalIssueDiscountCurrentYear"].ToString() == string.Empty ? r["Box1"] : r["OriginalIssueDiscountCurrentYear"];
                            r["OtherPeriodicInterest"] = r["OtherPeriodicInterest"] == null || r["OtherPeriodicInterest"].ToString() == string.Empty ? r["Box2"] : r["OtherPeriodicInterest"];
                            r["EarlyWithdrawalPenalty"] = r["EarlyWithdrawalPenalty"] == null || r["EarlyWithdrawalPenalty"].ToString() == string.Empty ? r["Box3"] : r["EarlyWithdrawalPenalty"];
                            r["FederalIncomeTaxWithheld"] = r["FederalIncomeTaxWithheld"] == null || r["FederalIncomeTaxWithheld"].ToString() == string.Empty ? r["Box4"] : r["FederalIncomeTaxWithheld"];
                            r["OriginalIssueDiscount"] = r["OriginalIssueDiscount"] == null || r["OriginalIssueDiscount"].ToString() == string.Empty ? r["Box6"] : r["OriginalIssueDiscount"];
                            r["InvestmentExpenses"] = r["InvestmentExpenses"] == null || r["InvestmentExpenses"].ToString() == string.Empty ? r["Box7"] : r["InvestmentExpenses"];
                            r["StatePayerNumber"] = r["StatePayerNumber"] == null || r["StatePayerNumber"].ToString() == string.Empty ? r["Box9"] : r["StatePayerNumber"];
                            r["StateTaxWithheld"] = r["StateTaxWithheld"] == null || r["StateTaxWithheld"].ToString() == string.Empty ? r["Box10"] : r["StateTaxWithheld"];
                            break;

                        // The 1098-C boxes use letter suffixes from Box4a to Box6c. Dates, text
                        // and indicators are copied exactly like amounts, since the rule tests
                        // only whether the named field's text is empty.
                        case "1098-C":
                            r["DateOfContribution"] = r["DateOfContribution"] == null || r["DateOfContribution"].ToString() == string.Empty ? r["Box1"] : r["DateOfContribution"];
                            r["MakeModelYear"] = r["MakeModelYear"] == null || r["MakeModelYear"].ToString() == string.Empty ? r["Box2"] : r["MakeModelYear"];
                            r["VehicleIdentificationNumber"] = r["VehicleIdentificationNumber"] == null || r["VehicleIdentificationNumber"].ToString() == string.Empty ? r["Box3"] : r["VehicleIdentificationNumber"];
                            r["TransactionIndicator"] = r["TransactionIndicator"] == null || r["TransactionIndicator"].ToString() == string.Empty ? r["Box4a"] : r["TransactionIndicator"];
                            r["DateOfVehicleSale"] = r["DateOfVehicleSale"] == null || r["DateOfVehicleSale"].ToString() == string.Empty ? r["Box4b"] : r["DateOfVehicleSale"];
                            r["GrossProceedsFromSales"] = r["GrossProceedsFromSales"] == null || r["GrossProceedsFromSales"].ToString() == string.Empty ? r["Box4c"] : r["GrossProceedsFromSales"];
                            r["TransferAfterImprovementsIndicator"] = r["TransferAfterImprovementsIndicator"] == null || r["TransferAfterImprovementsIndicator"].ToString() == string.Empty ? r["Box5a"] : r["TransferAfterImprovementsIndicator"];
                            r["TransferBelowFairMarketValueIndicator"] = r["TransferBelowFairMarketValueIndicator"] == null || r["TransferBelowFairMarketValueIndicator"].ToString() == string.Empty ? r["Box5b"] : r["TransferBelowFairMarketValueIndicator"];
                            r["VehicleDescription"] = r["VehicleDescription"] == null || r["VehicleDescription"].ToString() == string.Empty ? r["Box5c"] : r["VehicleDescription"];
                            r["DoneeProvidedGoodsOrServicesIndicator"] = r["DoneeProvidedGoodsOrServicesIndicator"] == null || r["DoneeProvidedGoodsOrServicesIndicator"].ToString() == string.Empty ? r["Box6a"] : r["DoneeProvidedGoodsOrServicesIndicator"];
                            r["ValueOfGoodsAndServiceProvided"] = r["ValueOfGoodsAndServiceProvided"] == null || r["ValueOfGoodsAndServiceProvided"].ToString() == string.Empty ? r["Box6b"] : r["ValueOfGoodsAndServiceProvided"];
                            r["IntangibleReligiousBenefitsIndicator"] = r["IntangibleReligiousBenefitsIndicator"] == null || r["IntangibleReligiousBenefitsIndicator"].ToString() == string.Empty ? r["Box6c"] : r["IntangibleReligiousBenefitsIndicator"];
                            r["Deduction500OrLessIndicator"] = r["Deduction500OrLessIndicator"] == null || r["Deduction500OrLessIndicator"].ToString() == string.Empty ? r["Box7"] : r["Deduction500OrLessIndicator"];
                            break;

                        // 1098-E reads only Box1 and Box2.
                        case "1098-E":
                            r["StudentLoanInterest"] = r["StudentLoanInterest"] == null || r["StudentLoanInterest"].ToString() == string.Empty ? r["Box1"] : r["StudentLoanInterest"];
                            r["OriginationFeesIndicator"] = r["OriginationFeesIndicator"] == null || r["OriginationFeesIndicator"].ToString() == string.Empty ? r["Box2"] : r["OriginationFeesIndicator"];
                            break;

                        // 1098-T maps Box1 to Box10 in order, one field per box.
                        case "1098-T":
                            r["PaymentsReceivedForQualifiedTuition"] = r["PaymentsReceivedForQualifiedTuition"] == null || r["PaymentsReceivedForQualifiedTuition"].ToString() == string.Empty ? r["Box1"] : r["PaymentsReceivedForQualifiedTuition"];
                            r["AmountsBilledForQualifiedTuitionAndExpenses"] = r["AmountsBilledForQualifiedTuitionAndExpenses"] == null || r["AmountsBilledForQualifiedTuitionAndExpenses"].ToString() == string.Empty ? r["Box2"] : r["AmountsBilledForQualifiedTuitionAndExpenses"];
                            r["MethodOfReportingIndicator"] = r["MethodOfReportingIndicator"] == null || r["MethodOfReportingIndicator"].ToString() == string.Empty ? r["Box3"] : r["MethodOfReportingIndicator"];
                            r["AdjustmentsMadeForPriorYear"] = r["AdjustmentsMadeForPriorYear"] == null || r["AdjustmentsMadeForPriorYear"].ToString() == string.Empty ? r["Box4"] : r["AdjustmentsMadeForPriorYear"];
                            r["ScholarshipsOrGrants"] = r["ScholarshipsOrGrants"] == null || r["ScholarshipsOrGrants"].ToString() == string.Empty ? r["Box5"] : r["ScholarshipsOrGrants"];
                            r["AdjustmentsToScholarshipsOrGrantsForPriorYear"] = r["AdjustmentsToScholarshipsOrGrantsForPriorYear"] == null || r["AdjustmentsToScholarshipsOrGrantsForPriorYear"].ToString() == string.Empty ? r["Box6"] : r["AdjustmentsToScholarshipsOrGrantsForPriorYear"];
                            r["AcademicPeriodIndicator"] = r["AcademicPeriodIndicator"] == null || r["AcademicPeriodIndicator"].ToString() == string.Empty ? r["Box7"] : r["AcademicPeriodIndicator"];
                            r["HalfTimeStudentIndicator"] = r["HalfTimeStudentIndicator"] == null || r["HalfTimeStudentIndicator"].ToString() == string.Empty ? r["Box8"] : r["HalfTimeStudentIndicator"];
                            r["GraduateStudentIndicator"] = r["GraduateStudentIndicator"] == null || r["GraduateStudentIndicator"].ToString() == string.Empty ? r["Box9"] : r["GraduateStudentIndicator"];
                            r["ReimbursementsOfQualifiedTuitionFromInsurance"] = r["ReimbursementsOfQualifiedTuitionFromInsurance"] == null || r["ReimbursementsOfQualifiedTuitionFromInsurance"].ToString() == string.Empty ? r["Box10"] : r["ReimbursementsOfQualifiedTuitionFromInsurance"];
                            break;

                        // A Type that matches no case keeps its Box columns untouched.
                        default:
                            continue;
                    }

                    // This runs after the switch so the boxes are read before they are blanked;
                    // moving it earlier would give every copy an empty value. With the default of
                    // true, a second call finds the boxes empty, but named fields already filled
                    // are kept by the copy rule.
                    if (deletePriorValues)
                    {
                        // The loop covers every column of the row's own table, so it blanks Box
                        // columns whether or not the switch read them for this row's type.
                        foreach (DataColumn col in r.Table.Columns)
                        {
                            // The prefix test is case-sensitive and matches any column whose name
                            // begins with "Box". A new named column must therefore not start with
                            // those letters, or it would be cleared too.
                            if (col.ColumnName.StartsWith("Box"))
                                r[col] = null;
                        }
                    }
                }
            }
        }

        // Date to submit file to SSN or ATLAS
        public DateTime ReporingDate
        {
            // Returns DateTime.MinValue whenever no date can be had, so callers test for that
            // value rather than catching an error.
            get
            {
                // Select returns an array of every matching row, which is empty when no row is
                // marked.
                var crows = this.CompanyInfoTable.Select("IsSubmitter = '1'");

                // A date is used only when exactly one row is marked as submitter; with none, or
                // with two or more, the property gives MinValue. The DBNull check keeps an empty
                // cell from reaching the parse.
                if (crows.Length == 1 && crows[0]["ReportingDate"] != null && crows[0]["ReportingDate"] != DBNull.Value)
                {
                    // TryParse assigns the out value in every case and sets MinValue when the text
                    // cannot be parsed, so dt ends as MinValue for unreadable text.
                    DateTime dt = DateTime.MinValue;
                    // The cell is turned into text and parsed with the current culture. The
                    // Boolean result is not checked, because a failure already leaves MinValue.
                    DateTime.TryParse(crows[0]["ReportingDate"].ToString(), out dt);
                    return dt;
                }
                else
                {
                    // This is the same MinValue a failed parse gives, so callers cannot tell a
                    // missing submitter from an unreadable date.
                    return DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// A plain record with no checks. Any field may be null, and nothing here ensures that a
        /// form type and field name pair is unique within a year.
        /// </summary>
        public class AtlasFormBoxesMapping
        {
            /// <summary>
            /// Allows building with an object initializer or by setting properties one by one. All
            /// strings start as null and Year starts as 0.
            /// </summary>
            public AtlasFormBoxesMapping()
            {
            }

            /// <summary>
            /// Arguments are stored as given, in the same order as the properties, with no trimming
            /// or validation.
            /// </summary>
            public AtlasFormBoxesMapping(string ten99Type, string mdsFieldName, string dataType, string boxCode, int year)
            {
                Ten99Type = ten99Type;
                MDSFieldName = mdsFieldName;
                DataType = dataType;
                BoxCode = boxCode;
                Year = year;
            }

            public string Ten99Type { get; set; }
            public string MDSFieldName { get; set; }
            public string DataType { get; set; }
            public string BoxCode { get; set; }
            /// <summary>
            /// A plain int with no range check. It stays 0 when the parameterless constructor is
            /// used and it is never set.
            /// </summary>
            public int Year { get; set; }

            public override string ToString()
            {
                // Joins the five values with " - " in constructor order, and null strings print as
                // empty. Example: a mapping with only Ten99Type "MISC" set and Year 0 prints "MISC
                // -  -  -  - 0".
                return $"{Ten99Type} - {MDSFieldName} - {DataType} - {BoxCode} - {Year}";
            }
        }

        public partial class SutaWages
        {
            #region Properties

            /// <summary>
            /// The wage base comes from the caller, and the annual and quarterly wages and taxable
            /// amounts come from the row. The excess fields are not assigned by the constructor
            /// below.
            /// </summary>
            private decimal sutaWageBase;
            private decimal annualSutaWages;
            private decimal annualSutaTaxable;
            private decimal annualSutaExcess;

            private decimal quarterlySutaWages;
            private decimal quarterlySutaTaxable;
            private decimal quarterlySutaExcess;

            #endregion Properties

            /// <summary>
            /// Because this constructor is private, other code cannot make an instance without a
            /// wage base and a row.
            /// </summary>
            private SutaWages()
            {
            }

            /// <summary>
            /// Throws if the row lacks any of the four columns read below, since the DataRow
            /// indexer rejects unknown names. It throws a FormatException from decimal.Parse if a
            /// cell holds text that is not a number.
            /// </summary>
            public SutaWages(decimal sutawagebase, DataRow dr)
            {
                // Stored as given, with no check that it is positive.
                sutaWageBase = sutawagebase;

                // DBNull and empty text both count as 0; otherwise the cell's text is parsed with
                // the current culture. Example: a cell holding 4250.75 gives 4250.75, and a blank
                // cell gives 0. Only the exact empty string counts as blank, so whitespace-only
                // text reaches decimal.Parse and throws.
                annualSutaWages = (dr["AnnualSutaWages"] == DBNull.Value || dr["AnnualSutaWages"].ToString() == "") ? 0 : decimal.Parse(dr["AnnualSutaWages"].ToString());
                // The column name differs from the field: AnnualTaxableWages is loaded into
                // annualSutaTaxable, and QuarterlyTaxableWages into quarterlySutaTaxable two lines
                // down.
                annualSutaTaxable = (dr["AnnualTaxableWages"] == DBNull.Value || dr["AnnualTaxableWages"].ToString() == "") ? 0 : decimal.Parse(dr["AnnualTaxableWages"].ToString());
                // The quarterly amounts are read the same way from their own columns, with no link
                // to the annual ones.
                quarterlySutaWages = (dr["QuarterlySutaWages"] == DBNull.Value || dr["QuarterlySutaWages"].ToString() == "") ? 0 : decimal.Parse(dr["QuarterlySutaWages"].ToString());
                quarterlySutaTaxable = (dr["QuarterlyTaxableWages"] == DBNull.Value || dr["QuarterlyTaxableWages"].ToString() == "") ? 0 : decimal.Parse(dr["QuarterlyTaxableWages"].ToString());

                // Runs last, so it sees the wage base and all four loaded amounts. Anything it
                // sets depends on this order.
                CalculateTaxableWages();
            }
        }
    }
}
