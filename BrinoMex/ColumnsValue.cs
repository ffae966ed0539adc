/*
 * Enumerates seven column names, numbered zero to six in declared order, starting with PN.
 */
namespace BrinoMex
{
    enum ColumnsValue
    {
        PN, Model, Controller, WAF, PE, FW, Display
    }
}
