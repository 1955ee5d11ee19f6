/*
 * Works out which price lists apply on a registration date and stores them in the shared
 * PriceListManager.PriceList. It finds a general list (PARTNERID 0) and, for a nonzero company, a
 * company-specific list. When a card pack is given, it reads the card percentage for each list
 * found, then reads the harvest lab and cab values for each list. Any lookup that finds nothing
 * leaves its value at 0, so callers treat 0 as "none". The method always returns true, and callers
 * read the results from PriceListManager after it.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace FENRATRA.common
{
    /// <summary>
    /// 04 - LoadPriceLIstID - ...
    /// </summary>
    public static class LoadPriceListID
    {
        /// <summary>
        /// 04a - SearchPriceListID - ...
        /// </summary>
        public static bool SearchPriceListIDs(Int32 CompanyID, DateTime RegisterDate, Int32 CardPackID)
        {
            // Builds a year-month-day text with zero-padded month and day for comparison against
            // `FROMDATE` and `TODATE`, both of which are inclusive bounds.
            string FixRegDate = RegisterDate.Year.ToString() + "-" + RegisterDate.Month.ToString("00") + "-" + RegisterDate.Day.ToString("00");
            Int32 personPriceListID = 0;
            Int32 companyPriceListID = 0;
            Int32 personFCardProcent = 0;
            Int32 CompanyFCardProcent = 0;

            // LIMIT 1 with no ORDER BY, so if several date ranges cover the date, any one of the
            // matching lists may be picked.
            string SQLQuery = "SELECT `ID` FROM `pricelists` WHERE `PARTNERID` = '0' AND `FROMDATE` <= '" + FixRegDate + "' AND `TODATE` >= '" + FixRegDate + "' LIMIT 1";
            DataTable OutPutData = DBModule.ExecuteQuery(SQLQuery);
            if (OutPutData.Rows.Count > 0)
            {
                personPriceListID = OutPutData.Rows[0].Field<Int32>("ID");
            }
            else
            {
                personPriceListID = 0;
            }
            // A CompanyID of 0 means no company, and the company lookup is skipped.
            if (CompanyID != 0)
            {
                SQLQuery = "SELECT * FROM `pricelists` WHERE `PARTNERID` = '" + CompanyID.ToString() + "' AND `FROMDATE` <= '" + FixRegDate + "' AND `TODATE` >= '" + FixRegDate + "' LIMIT 1";
                OutPutData = DBModule.ExecuteQuery(SQLQuery);
                if (OutPutData.Rows.Count > 0)
                {
                    companyPriceListID = OutPutData.Rows[0].Field<Int32>("ID");
                }
                else
                {
                    companyPriceListID = 0;
                }
            }
            else
            {
                companyPriceListID = 0;
            }
            // Card percentages are read only when a card pack is given and the matching price list
            // was found; otherwise they stay 0 without querying.
            if (CardPackID == 0)
            {
                personFCardProcent = 0;
                CompanyFCardProcent = 0;
            }
            else
            {
                if (personPriceListID == 0)
                {
                    personFCardProcent = 0;
                }
                else
                {
                    SQLQuery = "SELECT `VALUE` FROM `fcardprocent` WHERE `CARDSETID` = '" + CardPackID.ToString() + "' AND `PRICELISTID` = '" + personPriceListID.ToString() + "' LIMIT 1";
                    OutPutData = DBModule.ExecuteQuery(SQLQuery);
                    if (OutPutData.Rows.Count > 0)
                    {
                        personFCardProcent = OutPutData.Rows[0].Field<Int32>("VALUE");
                    }
                    else
                    {
                        personFCardProcent = 0;
                    }
                }
                if (companyPriceListID == 0)
                {
                    CompanyFCardProcent = 0;
                }
                else
                {
                    SQLQuery = "SELECT `VALUE` FROM `fcardprocent` WHERE `CARDSETID` = '" + CardPackID.ToString() + "' AND `PRICELISTID` = '" + companyPriceListID.ToString() + "' LIMIT 1";
                    OutPutData = DBModule.ExecuteQuery(SQLQuery);
                    if (OutPutData.Rows.Count > 0)
                    {
                        CompanyFCardProcent = OutPutData.Rows[0].Field<Int32>("VALUE");
                    }
                    else
                    {
                        CompanyFCardProcent = 0;
                    }
                }
            }

            decimal PersRecLab = 0;
            decimal PersRecCab = 0;

            decimal CompRecLab = 0;
            decimal CompRecCab = 0;
            // Harvest values come from `systempricelist` for each list found; a list with no row
            // there keeps 0 for both values.
            if (personPriceListID != 0)
            {
                SQLQuery = "SELECT * FROM `systempricelist` WHERE `PRICELISTID` = '" + personPriceListID.ToString() + "' LIMIT 1";
                OutPutData = DBModule.ExecuteQuery(SQLQuery);
                if (OutPutData.Rows.Count > 0)
                {
                    PersRecLab = OutPutData.Rows[0].Field<Decimal>("HARVESTLABVALUE");
                    PersRecCab = OutPutData.Rows[0].Field<Decimal>("HARVESTCABVALUE");
                }
            }
            if (companyPriceListID != 0)
            {
                SQLQuery = "SELECT * FROM `systempricelist` WHERE `PRICELISTID` = '" + companyPriceListID.ToString() + "' LIMIT 1";
                OutPutData = DBModule.ExecuteQuery(SQLQuery);
                if (OutPutData.Rows.Count > 0)
                {
                    CompRecLab = OutPutData.Rows[0].Field<Decimal>("HARVESTLABVALUE");
                    CompRecCab = OutPutData.Rows[0].Field<Decimal>("HARVESTCABVALUE");
                }
            }

            // Replaces the whole shared PriceList object, so values from an earlier call never
            // survive into this one.
            PriceListManager.PriceList = new PriceListData()
            {
                person = personPriceListID,
                company = companyPriceListID,
                personFCardProcent = personFCardProcent,
                CompanyFCardProcent = CompanyFCardProcent,
                PersRecLab = PersRecLab,
                PersRecCab = PersRecCab,
                CompRecLab = CompRecLab,
                CompRecCab = CompRecCab
            };

            return true;
        }
    }
}
