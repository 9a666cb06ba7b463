/*
 * Splits a year's and a quarter's Suta wages into the part taxable under the wage base and the
 * excess above it. The constructor stores the inputs and runs CalculateTaxableWages right away, so
 * the read-only properties already hold computed values. FillDataRow then copies the six annual
 * and quarterly figures into named DataRow columns.
 */
using System;
using System.Data;

namespace Syvetix
{
	public partial class MagDataSet : System.Data.DataSet 
	{
		public partial class SutaWages
		{

			public SutaWages( decimal sutawagebase, decimal annualsutawages, decimal annualsutataxable,
        decimal quarterlysutawages, decimal quarterlysutataxable )
			{
        sutaWageBase = sutawagebase;
        annualSutaWages = annualsutawages;
        annualSutaTaxable = annualsutataxable;
        
        quarterlySutaWages = quarterlysutawages;
        quarterlySutaTaxable = quarterlysutataxable;
        // The annualsutataxable and quarterlysutataxable arguments just stored are replaced here
        // by computed values.
        CalculateTaxableWages();
			}

      public decimal SutaWageBase { get { return sutaWageBase; } }

      public decimal AnnualSutaWages { get { return annualSutaWages; } }

      public decimal AnnualSutaTaxable { get { return annualSutaTaxable; } }

      public decimal AnnualSutaExcess { get { return annualSutaExcess; } }

      public decimal QuarterlySutaWages { get { return quarterlySutaWages; } }

      public decimal QuarterlySutaTaxable{get { return quarterlySutaTaxable; } }

      public decimal QuarterlySutaExcess { get { return quarterlySutaExcess; } }

      private void CalculateTaxableWages()
      {
        // These are the wages paid before this quarter. The value is negative only when the
        // quarter exceeds the year, and that case throws.
        decimal runningTotal= annualSutaWages - quarterlySutaWages;
        if( runningTotal < 0 )
          throw new ArithmeticException( String.Format( "You are attempting to calculate Suta wages, but your AnnualSutaWages ({0}) are less than your QuarterlySutaWages ({1}), this cannot be.", annualSutaWages.ToString("c"), quarterlySutaWages.ToString() ) );

        if( annualSutaWages >= sutaWageBase )
        {
          annualSutaExcess = annualSutaWages - sutaWageBase;
          annualSutaTaxable = sutaWageBase;

          // With base 7000, annual 8000 and quarterly 3000, runningTotal is 5000, which is under
          // the base. So the quarterly excess is 8000 - 7000 = 1000 and the taxable part is 2000.
          // Had runningTotal reached 7000, the whole quarter would be excess.
          if( runningTotal >= sutaWageBase )
          {
            quarterlySutaExcess = quarterlySutaWages;
            quarterlySutaTaxable = 0;
          }
          else
          {
            quarterlySutaExcess = ( runningTotal + quarterlySutaWages ) - sutaWageBase ;
            quarterlySutaTaxable = quarterlySutaWages - quarterlySutaExcess;
          }
        }
        else
        {
          annualSutaTaxable = annualSutaWages;
          annualSutaExcess = 0;
          quarterlySutaTaxable = quarterlySutaWages;
          quarterlySutaExcess = 0;          
        }

        return;
      }

      /// <summary>
      /// The six column names must already exist in the table that dr belongs to.
      /// </summary>
      public void FillDataRow( DataRow dr )
      {
        dr["AnnualSutaWages"] = annualSutaWages;
        dr["AnnualTaxableWages"] = annualSutaTaxable;
        dr["AnnualSutaExcessWages"] = annualSutaExcess;

        dr["QuarterlySutaWages"] = quarterlySutaWages;
        dr["QuarterlyTaxableWages"] = quarterlySutaTaxable;
        dr["QuarterlySutaExcessWages"] = quarterlySutaExcess;
      }

    }

	}
}
