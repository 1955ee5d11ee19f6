/*
 * Loads the payer's requirement flags into CompanyDecontDataManager.CompanyDecont. A zero
 * CompanyID installs all-false flags without querying. Otherwise the ProgramType in
 * ReceptionOperations.ReceptionData picks the human or veterinary ticket, whose payerID is looked
 * up in the partners table. So both ReceptionData and the matching ticket manager must be filled
 * before this is called, or a NullReferenceException follows.
 */
using System.Data;

namespace FENRATRA.common
{
    public static class SendingCompanyData
    {
        public static bool LoadCompanyData(int CompanyID)
        {
            // Only zero skips the lookup; any other value queries by the ticket's payerID, not by
            // CompanyID itself.
            if (CompanyID == 0)
            {
                CompanyDecontDataManager.CompanyDecont = new CompanyDecontData
                {
                    MustHaveCNP = false,
                    MustHaveDiagnostic = false,
                    MustHaveTicketData = false,
                    MustHaveSpecialPrice = false,
                    MustRespectNorms = false
                };
            }
            else
            {
                // A ProgramType outside the six listed leaves this empty, and the empty string is
                // still passed to ExecuteQuery.
                string SQLcomp = "";
                // LAB, ECO and RAD use SendingTicketDataManager.TicketData.
                if (ReceptionOperations.ReceptionData.ProgramType == "LAB" || ReceptionOperations.ReceptionData.ProgramType == "ECO" || ReceptionOperations.ReceptionData.ProgramType == "RAD")
                {
                    SQLcomp = "SELECT `MUSTCNP`, `MUSTDIAG`, `MUSTSENDINGTICKETDATA`, `MUSTSPECIALPRICE`, `RESPECTNORMS` FROM `partners` WHERE `ID` = '" + SendingTicketDataManager.TicketData.payerID + "'";
                }
                else if (ReceptionOperations.ReceptionData.ProgramType == "VETLAB" || ReceptionOperations.ReceptionData.ProgramType == "VETECO" || ReceptionOperations.ReceptionData.ProgramType == "VETRAD")
                {
                    SQLcomp = "SELECT `MUSTCNP`, `MUSTDIAG`, `MUSTSENDINGTICKETDATA`, `MUSTSPECIALPRICE`, `RESPECTNORMS` FROM `partners` WHERE `ID` = '" + PetSendingTicketDataManager.TicketData.payerID + "'";
                }
                DataTable dataTableComp = DBModule.ExecuteQuery(SQLcomp);
                // When no partner row matches, the earlier CompanyDecont value, possibly null, is
                // left in place.
                if (dataTableComp.Rows.Count > 0)
                {
                    // Field<bool> throws if any of these columns is DBNull in the first row; only
                    // that row is read.
                    CompanyDecontDataManager.CompanyDecont = new CompanyDecontData
                    {
                        MustHaveCNP = dataTableComp.Rows[0].Field<bool>("MUSTCNP"),
                        MustHaveDiagnostic = dataTableComp.Rows[0].Field<bool>("MUSTDIAG"),
                        MustHaveTicketData = dataTableComp.Rows[0].Field<bool>("MUSTSENDINGTICKETDATA"),
                        MustHaveSpecialPrice = dataTableComp.Rows[0].Field<bool>("MUSTSPECIALPRICE"),
                        MustRespectNorms = dataTableComp.Rows[0].Field<bool>("RESPECTNORMS")
                    };
                }
            }

            // Returns true on every path that does not throw, including when no row was found.
            return true;
        }
    }
}
