using System.Collections;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Syvetix
{
    public partial class MagDataSet : DataSet
    {
        // Each table as "name:number of key columns:columns"; every column holds text, as the flat files and combine code expect.
        static readonly string[] tableSchemas = {
            "CompanyInfo:1:CompanyID CompanyName ContactEmail ContactFax ContactName ContactPhone ContactPhoneExt ContactTitle CreationDate DefaultDependentHealthInsuranceAvailableIndicator DefaultHealthInsuranceAvailableIndicator EIN IsSubmitter PeoAsoDyn ReportingDate TerminatingBusinessIndicator cAddress1 cAddress2 cCity cCountyCode cPSDCode cState cZip cZipExtension",
            "CompanyStateW2Info:2:CompanyID State AmountDeposited AmountWithheld FamilyLeaveInsurancePlanNumber Jurisdiction PrivateDisabilityPlanNumber StateW2ID WagesPaidDate",
            "Company941Info:1:CompanyID AdditionalMedicareTaxRate AdditionalTaxOnMedicareWagesTips AdditionalTaxableMedicareWagesTips AdvancedEICPayments CobraPayments FirstMonthLiability FractionOfCentsAdjustment HIREQualEmployeesFirstPaidMar19 HIREQualEmployeesFirstPaidQtr HIREQualEmployeesPaidMar19 HIREQualEmployeesPaidQtr HIREexemptWagesPaidMar19 HIREexemptWagesPaidQtr IncomeTaxWithheldAdjustment MonthlyDepositorIndicator OtherAdjustment SecondMonthLiability SemiweeklyDepositorIndicator TaxableMedicareWagesTips TaxableSocialSecurityTips TaxableSocialSecurityWages ThirdMonthLiability Total941Deposits Total941Employees Total941IncomeTaxWithheld Total941Wages TotalCobraRecipients",
            "Company945Info:1:CompanyID",
            "Company1094CInfo:1:CompanyID AggregatedALEGroupIndicator AuthoritativeTransmittalIndicator NinetyEightPercentOfferMethodIndicator QualifyingOfferMethodIndicator QualifyingOfferMethodTransitionReliefIndicator Section4980HTransitionReliefIndicator TotalFormsFiledByALE",
            "Company1094COtherALEInfo:2:CompanyID OtherALEMemberID OtherALEMemberEIN OtherALEMemberName",
            "Company940Info:1:CompanyID",
            "Company940StateCreditReductions:2:CompanyID State",
            "Company940ScheduleR:0:CompanyID ClientCompanyID",
            "CompanyW3Info:1:CompanyID",
            "Company8027Info:2:CompanyID EstablishmentID",
            "Company941ScheduleB:3:CompanyID Month Day DailyTaxLiability",
            "Company941ScheduleR:0:CompanyID CompID Number",
            "CompanySSNVInfo:1:CompanyID",
            "CompanyEEOInfo:1:CompanyID",
            "CompanyWorksiteInfo:2:CompanyID WorksiteID EEOFirstTimeIndicator EEOUnitNumber PaymentAmount1 PaymentAmount2 PaymentAmount3 PaymentAmount4 PaymentAmount5 PaymentAmount6 PaymentAmount7 PaymentAmount8 PaymentAmount9 PaymentAmountA PaymentAmountC PaymentAmountD PaymentAmountE Type wAddress wAddress2 wAddress3 wCity wCompanyName wCounty wEIN wPSDCode wPhone wState wZip wZipExtension",
            "CompanyCurrentEmploymentStatisticsInfo:2:CompanyID WorksiteID AllEmployees AllEmployeesCommissions AllEmployeesHours AllEmployeesOvertimeHours AllEmployeesPayroll AllFemaleEmployees CESCommissionsEndDate CESCommissionsStartDate CESEndDate CESStartDate DivisionCode FirmCode PCNSEmployees PCNSEmployeesCommissions PCNSEmployeesHours PCNSEmployeesOvertimeHours PCNSEmployeesPayroll PreviousMonthsEarnings",
            "EmployeeStateW2Info:3:CompanyID EmployeeID State AnnualStateTaxWithheld AnnualStateWages QuarterlyStateTaxWithheld QuarterlyStateWages StateW2MiscMoney1 StateW2MiscMoney2 StateW2MiscMoney3",
            "Company1099Info:1:CompanyID TransmitterControlCode",
            "CompanyEParameterInfo:2:CompanyID ParameterName DataType ParameterValue",
            "CompanyEncryptedFieldInfo:2:CompanyID FieldName",
            "LiabilityInfo:5:CompanyID Jurisdiction Type SubType LiabilityDate LiabilityAmount SubjectWages",
            "LiabilityDetailInfo:0:CompanyID EmployeeID Jurisdiction LiabilityDate SubType Type",
            "TotalInfo:0:CompanyID State TotalName",
            "PaymentInfo:0:CompanyID Jurisdiction LiabilityPaidThroughDate PaymentAmount PaymentDate SubType Type",
            "PaymentHistoryInfo:0:CompanyID Jurisdiction PaymentDate SubType Type",
            "VendorInfo:2:CompanyID VendorID TIN VendorName vAddress1 vAddress2 vCity vState vZip",
            "Vendor1099Info:4:CompanyID VendorID Type State AcademicPeriodIndicator AdjustmentsMadeForPriorYear AdjustmentsToScholarshipsOrGrantsForPriorYear AmountAllocableToIRR AmountsBilledForQualifiedTuitionAndExpenses AprilGrossPayments Box1 Box10 Box11 Box12 Box13 Box14 Box15 Box15a Box15b Box16 Box17 Box18 Box1a Box1b Box2 Box2a Box2b Box2c Box2d Box3 Box3b Box3c Box4 Box4a Box4b Box4c Box5 Box5a Box5b Box5c Box5d Box6 Box6a Box6b Box6c Box7 Box7b Box8 Box8b Box9 Box9a Box9b BuyersPartOfRealEstateTax CUSIPNumber CapitalGain CapitalGainDistribution CashLiquidationDistributions Cashier CollectiblesGain Corrected1099Indicator CropInsuranceProceeds DateOfClosing DateOfContribution DateOfVehicleSale DateWon Deduction500OrLessIndicator DirectSalesIndicator DistributionCodes DomesticProductionActivitiesDeduction DoneeProvidedGoodsOrServicesIndicator EarlyWithdrawalPenalty EmployeeContributions EstateAddress1 EstateAddress2 EstateAddress3 ExcessGoldenParachutePayments FebruaryGrossPayments FederalIncomeTaxWithheld FirstID FirstYearRothContribution FishingBoatProceeds ForeignCountry ForeignTaxPaid GraduateStudentIndicator GrossDistribution GrossMerchantPayments GrossProceeds GrossProceedsFromSales GrossProceedsPaidToAttorney GrossWinnings HalfTimeStudentIndicator IntangibleReligiousBenefitsIndicator InterestIncome InterestOnBonds InvestmentCredit InvestmentExpenses IraSepSimpleIndicator JanuaryGrossPayments LocalDistribution LocalTaxWithheld MakeModelYear MarchGrossPayments MedicalAndHealthCarePayments MethodOfReportingIndicator NameOfLocality NetUnrealizedAppreciation NonCashLiquidationDistributions NonEmployeeCompensation NonPatronageDividends NondividendDistributions OrdinaryDividends OriginalIssueDiscount OriginalIssueDiscountCurrentYear OriginationFeesIndicator Other OtherCreditsAndDeductions OtherIncome OtherPercentage OtherPeriodicInterest PatronageDividends PatronsAMTAdjustment PaymentsReceivedForQualifiedTuition PerUnitRetainAllocations PercentageOfTotalDistribution PropertyOrServicesIndicator QualifiedDividends Race RedemptionOfNonqualifiedNotices ReimbursementsOfQualifiedTuitionFromInsurance Rents ReportableWinnings Royalties ScholarshipsOrGrants SecondID Section1202Gain Section199ADividends Section409ADeferrals Section409AIncome SpecifiedPrivateBondInterest StateDistribution StateIncome StatePayerNumber StateTaxWithheld StudentLoanInterest SubstitutePaymentsInLieuOfDividends TaxExemptInterest TaxableAmount TaxableAmountNotDeterminedIndicator TotalDistributionIndicator TotalEmployeeContributions Transaction TransactionIndicator TransferAfterImprovementsIndicator TransferBelowFairMarketValueIndicator TypeOfWager UnrecapturedSection1250Gain ValueOfGoodsAndServiceProvided VehicleDescription VehicleIdentificationNumber Window WinningsFromIdenticalWagers WorkOpportunityCredit",
            "EmployeeSutaInfo:3:CompanyID EmployeeID State AnnualSutaExcessWages AnnualSutaWages AnnualTaxableWages AreaCode HourlyWages HoursWorked OfficerIndicator PeriodSutaExcessWages PeriodSutaWages PeriodTaxableWages QuarterlySutaExcessWages QuarterlySutaWages QuarterlyTaxableWages QuarterlyTipIncome ReportingUnitNumber WCClassCode WeeksWorked WorkedOn12th1 WorkedOn12th2 WorkedOn12th3",
            "EmployeeStateOtherInfo:3:CompanyID EmployeeID State AnnualDisabilityTaxWithheld AnnualDisabilityWages OccupationalCode QuarterlyDisabilityTaxWithheld QuarterlyDisabilityWages QuarterlyEducationalWages",
            "EmployeeInfo:2:CompanyID EmployeeID AdditionalWithholding BirthDate Department Division EEOHours EEOWages Email EmployeeStatus EmploymentType EstimatedWithholding Ethnicity ExemptFromFederalTaxes FirstName Gender HIREQualifiedIndicator HealthInsuranceAvailableDate HealthInsuranceAvailableIndicator HireDate HourlySalary HoursPerYear JobClass LastDayWorked LastName LocalCode LocationID MaritalStatus MaternalSurname MiddleName NumberOfExemptions Occupation OccupationID OfficerIndicator PaternalSurname ReasonEmployeeInactivated RehireDate SSN Salary SalaryFrequency SecondaryStatusCode SpouseSSN State StateEmployed TerminationDate WorksiteID ccCompanyID eAddress1 eAddress2 eCity eCountryCode eCountyCode eForeignAddressIndicator eForeignPostal eForeignState eHomePhone ePSDCode eState eUserDef1 eUserDef2 eWorkPhone eWorkPhoneExt eZip eZipExtension",
            "RecipientInfo:2:CompanyID RecipientID",
            "SpecialInfo:0:CompanyID FieldName Jurisdiction MagMediaType Value",
            "CompanySutaInfo:2:CompanyID State DefaultCountyCode EmployerSeasonalIndicator EmploymentTrainingRate FilingEntityCode SeasonalAccountNumber StateSutaID SutaTaxRate SutaWageBase",
            "EmployeeFederalW2Info:2:CompanyID EmployeeID AdvancedEarnedIncomeCredit AllocatedTips Box14Amount1 Box14Amount10 Box14Amount2 Box14Amount3 Box14Amount4 Box14Amount5 Box14Amount6 Box14Amount7 Box14Amount8 Box14Amount9 Box14Label1 Box14Label10 Box14Label2 Box14Label3 Box14Label4 Box14Label5 Box14Label6 Box14Label7 Box14Label8 Box14Label9 ControlNumberW2 DependentCareBenefits FederalTaxWithheld FederalWages MedicareTaxWithheld MedicareWages NonQualifiedPlan457 RetirementPlanIndicator SocialSecurityTaxWithheld SocialSecurityTips SocialSecurityWages StatutoryEmployeeIndicator ThirdPartySickPayIndicator",
            "CompanyFederalW2Info:1:CompanyID CompanyThirdPartySickPayIndicator KindOfEmployer MMREFPin OtherEIN ResubIndicator ResubWFID",
            "EmployeeCanadaInfo:2:CompanyID EmployeeID",
            "EmployeeCanadaOtherInfo:0:CompanyID EmployeeID OtherInfoAmount OtherInfoCode",
            "EmployeeCanadaROEInfo:2:CompanyID EmployeeID",
            "CompanyWorkersCompensationInfo:2:CompanyID WCClassCode",
            "CompanyCanadaInfo:1:CompanyID",
            "RecipientT4Info:3:CompanyID RecipientID SlipNumber",
            "RecipientT4OtherInfo:0:CompanyID OtherInfoAmount OtherInfoCode RecipientID",
            "RecipientT4AInfo:3:CompanyID RecipientID SlipNumber",
            "RecipientT4AOtherInfo:0:CompanyID OtherInfoAmount OtherInfoCode RecipientID",
            "RecipientT5Info:3:CompanyID RecipientID SlipNumber",
            "RecipientT5OtherInfo:0:CompanyID OtherInfoAmount OtherInfoCode RecipientID",
            "RL1Slip:2:CompanyID EmployeeID",
            "CompanyNewHireInfo:1:CompanyID BatchNumber EndDate HealthInsuranceAvailableWaitingPeriod IowaEINSuffix StartDate",
            "PayrollTaxDeposits:3:CompanyID State WagesPaidDate AmountDeposited AmountWithheld",
            "Vendor1042Info:4:CompanyID VendorID IncomeCode CountryCode",
            "VendorContractInfo:0:CompanyID ContractID State VendorID",
            "EmployeeLocalW2Info:5:CompanyID EmployeeID State LocalCode MunicipalityCode AnnualLocalTaxWithheld AnnualLocalWages LocalTaxType LocalityName MonthlyLocalTaxWithheld MonthlyLocalWages PSDCode QuarterlyLocalTaxWithheld QuarterlyLocalWages lhAddress1 lhAddress2 lhCity lhPSDCode lhState lhZip lhZipExtension",
            "EmployeeLocalOtherInfo:6:CompanyID EmployeeID State LocalCode MunicipalityCode TaxType AnnualOtherLocalTaxWithheld AnnualOtherLocalWages MonthlyOtherLocalTaxWithheld MonthlyOtherLocalWages QuarterlyOtherLocalTaxWithheld QuarterlyOtherLocalWages oPSDCode ohAddress1 ohAddress2 ohCity ohState ohZip ohZipExtension",
            "EmployeeOtherDeductionInfo:5:CompanyID EmployeeID Type OtherDeductionCode MunicipalityCode DeductionAmount1 DeductionAmount2 DeductionAmount3",
            "CompanyLocalW2Info:4:CompanyID State LocalCode MunicipalityCode LocalW2ID",
            "CompanyContribution401kInfo:3:CompanyID Type PlanNumber",
            "EmployeeContribution401kInfo:3:CompanyID EmployeeID Type BeforeTaxDeferralPercentage EligibleCompensation EligibleCompensationYTD ExcludedCompensation ExcludedCompensationYTD FamilyCode FirstEligibleDate GrossCompensation GrossCompensationYTD HighlyCompensatedDesc HighlyCompensatedIndicator HoursPaid HoursPaidYTD KeyEmployeeIndicator MatchEligibleDate OwnerIndicator OwnerPercentage",
            "Employee401kSpecialAmountInfo:0:CompanyID Category EmployeeID SpecialAmount SpecialCode",
            "Employee1095CInfo:2:CompanyID EmployeeID EmployerProvidedCoverageIndicator PlanStartMonth",
            "EmployeeTransitInfo:2:CompanyID EmployeeID",
            "CompanyChildSupportInfo:2:CompanyID Type",
            "EmployeeChildSupportInfo:5:CompanyID EmployeeID Type CaseNumber ChildSupportDate",
            "EmployeeInsuranceInfo:4:CompanyID EmployeeID Type Provider",
            "EmployeeDependentInfo:3:CompanyID EmployeeID DependentID dAddress1 dAddress2 dBirthDate dCity dFirstName dGender dHandicapIndicator dHomePhone dLastName dMiddleName dSSN dState dStudentStatusIndicator dZip dZipExtension",
            "EmployeeDependent1095CInfo:3:CompanyID EmployeeID DependentID",
            "EmployeeExtraInfo:2:CompanyID EmployeeID eExtraCheckbox1 eExtraCheckbox2 eExtraCheckbox3 eExtraCheckbox4 eExtraCheckbox5 eExtraDate1 eExtraDate2 eExtraDate3 eExtraDate4 eExtraDate5 eExtraDollars1 eExtraDollars2 eExtraDollars3 eExtraDollars4 eExtraDollars5 eExtraNumeric1 eExtraNumeric2 eExtraNumeric3 eExtraNumeric4 eExtraNumeric5 eExtraString1 eExtraString2 eExtraString3 eExtraString4 eExtraString5"
        };
        static readonly Regex totalColumnName = new Regex("Wages|Withheld|Amount|Tips|Liability|Credit|Compensation|Hours|Weeks|WorkedOn|Payments|Deposits|Dollars|Money|^Box[0-9]");
        static readonly Regex notTotalColumnName = new Regex("Label|Date|Rate|Indicator|Code|ID$|Number|Count");

        private void ConstructDataSet()
        {
            foreach (string schema in tableSchemas)
            {
                string[] parts = schema.Split(':');
                DataTableEx table = new DataTableEx(parts[0]);
                table.TotalColumns = new ArrayList();
                string[] names = parts[2].Split(' ');
                foreach (string name in names)
                {
                    table.Columns.Add(name, typeof(string));
                }
                if (table.TableName == "Company941Info")
                {
                    table.Columns.AddRange(GetCOVID941Columns().Concat(GetCOVID941Twenty21AdditionColumns()).Where(c => !table.Columns.Contains(c.ColumnName)).ToArray());
                }
                int keys = int.Parse(parts[1]);
                foreach (DataColumn dc in table.Columns)
                {
                    if (dc.Ordinal < keys)
                    {
                        dc.AllowDBNull = false;
                        dc.DefaultValue = "";
                    }
                    else if (totalColumnName.IsMatch(dc.ColumnName) && !notTotalColumnName.IsMatch(dc.ColumnName))
                    {
                        table.AddTotalColumn(new DataTableEx.TotalColumn(dc.ColumnName, "c"));
                    }
                }
                table.PrimaryKey = table.Columns.Cast<DataColumn>().Take(keys).ToArray();
                Tables.Add(table);
                if (table.TableName != "CompanyInfo")
                {
                    Relations.Add("CompanyInfo_" + table.TableName, CompanyInfoTable.Columns["CompanyID"], table.Columns["CompanyID"], false);
                }
            }
        }
    }
}
