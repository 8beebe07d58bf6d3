/*
 * Turns a list of price lines into rows of 39 typed SQL columns, in a shape that ADO.NET can
 * stream as a structured (table-valued) parameter. Callers fill the list like any
 * List<PriceDetails>. Only the explicit IEnumerable<SqlDataRecord> view converts lines into
 * records, lazily, one row per list item and in list order. Blank values become SQL NULL, but the
 * test for blank differs by column type: an empty Guid for ids, a null for prices, and zero for
 * the numeric range fields.
 */
using Microsoft.SqlServer.Server;
using System.Collections.Generic;
using System.Data;
using System;


namespace DalvoZa.Data
{
       
    /// <summary>
    /// Because the SqlDataRecord enumerator is an explicit interface implementation, a plain
    /// foreach over this object still yields PriceDetails items from List. Records are produced
    /// only when the object is used through IEnumerable&lt;SqlDataRecord&gt;.
    /// </summary>
    public class SimplePricingTableType: List<PriceDetails>, IEnumerable<SqlDataRecord>
    {
        /// <summary>
        /// An iterator method: nothing runs until the first MoveNext, and an empty list yields no
        /// rows at all. The record and its schema are then built once and refilled for each line,
        /// so every yielded item is the same SqlDataRecord instance. A consumer must read or copy
        /// each row before advancing, because keeping references and reading them later would show
        /// only the last line's values.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // Column order here fixes the ordinals used by every Set call below: 0 to 2 are ids, 3
            // to 14 are money, and 15 to 38 are ints, for 39 columns in all. Adding, removing or
            // reordering a column means renumbering every later Set call to match.
            SqlDataRecord rec = new SqlDataRecord(
                new SqlMetaData("MediaID", SqlDbType.UniqueIdentifier),
                new SqlMetaData("PaperSizeID", SqlDbType.UniqueIdentifier),
                new SqlMetaData("BillingTypeID", SqlDbType.UniqueIdentifier),
                //Providers UnitPrice
                new SqlMetaData("Provider_UnitPriceBW_Copies", SqlDbType.Money),
                new SqlMetaData("Provider_UnitPriceBW_Originals", SqlDbType.Money),
                new SqlMetaData("Provider_UnitPriceColor_Copies", SqlDbType.Money),
                new SqlMetaData("Provider_UnitPriceColor_Originals", SqlDbType.Money),
                //Accounts UnitPrice
                new SqlMetaData("Account_UnitPriceBW_Copies", SqlDbType.Money),
                new SqlMetaData("Account_UnitPriceBW_Originals", SqlDbType.Money),
                new SqlMetaData("Account_UnitPriceColor_Copies", SqlDbType.Money),
                new SqlMetaData("Account_UnitPriceColor_Originals", SqlDbType.Money),
                //Clients UnitPrice
                new SqlMetaData("Client_UnitPriceBW_Copies", SqlDbType.Money),
                new SqlMetaData("Client_UnitPriceBW_Originals", SqlDbType.Money),
                new SqlMetaData("Client_UnitPriceColor_Copies", SqlDbType.Money),
                new SqlMetaData("Client_UnitPriceColor_Originals", SqlDbType.Money),

                new SqlMetaData("Account_StartNum_Copies", SqlDbType.Int),
                new SqlMetaData("Account_StartNum_Originals", SqlDbType.Int),
                new SqlMetaData("Account_EndNum_Copies", SqlDbType.Int),
                new SqlMetaData("Account_EndNum_Originals", SqlDbType.Int),
                new SqlMetaData("Account_SetStartNum_Copies", SqlDbType.Int),
                new SqlMetaData("Account_SetStartNum_Originals", SqlDbType.Int),
                new SqlMetaData("Account_SetEndNum_Copies", SqlDbType.Int),
                new SqlMetaData("Account_SetEndNum_Originals", SqlDbType.Int),

                new SqlMetaData("Client_StartNum_Copies", SqlDbType.Int),
                new SqlMetaData("Client_StartNum_Originals", SqlDbType.Int),
                new SqlMetaData("Client_EndNum_Copies", SqlDbType.Int),
                new SqlMetaData("Client_EndNum_Originals", SqlDbType.Int),
                new SqlMetaData("Client_SetStartNum_Copies", SqlDbType.Int),
                new SqlMetaData("Client_SetStartNum_Originals", SqlDbType.Int),
                new SqlMetaData("Client_SetEndNum_Copies", SqlDbType.Int),
                new SqlMetaData("Client_SetEndNum_Originals", SqlDbType.Int),

                new SqlMetaData("Provider_StartNum_Copies", SqlDbType.Int),
                new SqlMetaData("Provider_StartNum_Originals", SqlDbType.Int),
                new SqlMetaData("Provider_EndNum_Copies", SqlDbType.Int),
                new SqlMetaData("Provider_EndNum_Originals", SqlDbType.Int),
                new SqlMetaData("Provider_SetStartNum_Copies", SqlDbType.Int),
                new SqlMetaData("Provider_SetStartNum_Originals", SqlDbType.Int),
                new SqlMetaData("Provider_SetEndNum_Copies", SqlDbType.Int),
                new SqlMetaData("Provider_SetEndNum_Originals", SqlDbType.Int)



                );
            // Each pass overwrites all 39 columns. This keeps a NULL or value from the previous
            // line from leaking into the next row.
            foreach (PriceDetails pLine in this)
            {
                // Guid.Empty is treated as "no id" and sent as NULL. For example, a line with no
                // MediaID set writes NULL into column 0, while any other Guid is converted to
                // SqlGuid and written as is.
                rec.SetSqlGuid(0, pLine.MediaID == Guid.Empty ? System.Data.SqlTypes.SqlGuid.Null : (System.Data.SqlTypes.SqlGuid)pLine.MediaID);               

                rec.SetSqlGuid(1, pLine.PaperSizeID == Guid.Empty ? System.Data.SqlTypes.SqlGuid.Null : (System.Data.SqlTypes.SqlGuid)pLine.PaperSizeID);
                // Ordinal 2 must stay aligned with BillingTypeID, the third column declared in the
                // metadata above.
                rec.SetSqlGuid(2, pLine.BillingTypeID == Guid.Empty ? System.Data.SqlTypes.SqlGuid.Null : (System.Data.SqlTypes.SqlGuid)pLine.BillingTypeID);
                //Providers UnitPrice
                rec.SetSqlMoney(3, pLine.Provider_UnitPriceBW_Copies == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Provider_UnitPriceBW_Copies.Value);
                // Price columns are cleared only when the value is null; a price of 0 is written
                // as 0 money, not NULL. For example, a null Provider_UnitPriceBW_Originals gives
                // NULL in column 4, while 0.05 gives 0.05.
                rec.SetSqlMoney(4, pLine.Provider_UnitPriceBW_Originals == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Provider_UnitPriceBW_Originals.Value);
                rec.SetSqlMoney(5, pLine.Provider_UnitPriceColor_Copies == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Provider_UnitPriceColor_Copies.Value);
                rec.SetSqlMoney(6, pLine.Provider_UnitPriceColor_Originals == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Provider_UnitPriceColor_Originals.Value);

                //Accounts UnitPrice
                rec.SetSqlMoney(7, pLine.Account_UnitPriceBW_Copies == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Account_UnitPriceBW_Copies.Value);
                rec.SetSqlMoney(8, pLine.Account_UnitPriceBW_Originals == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Account_UnitPriceBW_Originals.Value);
                rec.SetSqlMoney(9, pLine.Account_UnitPriceColor_Copies == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Account_UnitPriceColor_Copies.Value);
                rec.SetSqlMoney(10, pLine.Account_UnitPriceColor_Originals == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Account_UnitPriceColor_Originals.Value);

                //Clients UnitPrice
                rec.SetSqlMoney(11, pLine.Client_UnitPriceBW_Copies == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Client_UnitPriceBW_Copies.Value);
                rec.SetSqlMoney(12, pLine.Client_UnitPriceBW_Originals == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Client_UnitPriceBW_Originals.Value);
                rec.SetSqlMoney(13, pLine.Client_UnitPriceColor_Copies == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Client_UnitPriceColor_Copies.Value);
                rec.SetSqlMoney(14, pLine.Client_UnitPriceColor_Originals == null ? System.Data.SqlTypes.SqlMoney.Null : pLine.Client_UnitPriceColor_Originals.Value);


                //Account Fields
                rec.SetSqlInt32(15, pLine.Account_StartNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Account_StartNum_Copies.Value);
                // Range fields use the opposite rule from prices: zero, not null, marks a blank.
                // Account_StartNum_Originals = 0 writes NULL into column 16, and 250 writes 250. A
                // real starting number of zero therefore cannot be sent through this type.
                rec.SetSqlInt32(16, pLine.Account_StartNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Account_StartNum_Originals.Value);
                rec.SetSqlInt32(17, pLine.Account_EndNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Account_EndNum_Copies.Value);
                rec.SetSqlInt32(18, pLine.Account_EndNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Account_EndNum_Originals.Value);
                rec.SetSqlInt32(19, pLine.Account_SetStartNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Account_SetStartNum_Copies.Value);
                rec.SetSqlInt32(20, pLine.Account_SetStartNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Account_SetStartNum_Originals.Value);
                rec.SetSqlInt32(21, pLine.Account_SetEndNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Account_SetEndNum_Copies.Value);
                rec.SetSqlInt32(22, pLine.Account_SetEndNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Account_SetEndNum_Originals.Value);
                                                                      
                //Client Fields                                       
                rec.SetSqlInt32(23, pLine.Client_StartNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Client_StartNum_Copies.Value);
                // Client fields fill ordinals 23 to 30 in the same Start, End, SetStart, SetEnd
                // order as the metadata, each in Copies then Originals order.
                rec.SetSqlInt32(24, pLine.Client_StartNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Client_StartNum_Originals.Value);
                rec.SetSqlInt32(25, pLine.Client_EndNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Client_EndNum_Copies.Value);
                rec.SetSqlInt32(26, pLine.Client_EndNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Client_EndNum_Originals.Value);
                rec.SetSqlInt32(27, pLine.Client_SetStartNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Client_SetStartNum_Copies.Value);
                rec.SetSqlInt32(28, pLine.Client_SetStartNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Client_SetStartNum_Originals.Value);
                rec.SetSqlInt32(29, pLine.Client_SetEndNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Client_SetEndNum_Copies.Value);
                rec.SetSqlInt32(30, pLine.Client_SetEndNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Client_SetEndNum_Originals.Value);

                
                //Provider Fields
                rec.SetSqlInt32(31, pLine.Provider_StartNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Provider_StartNum_Copies.Value);
                // Provider fields take the last eight ordinals, 31 to 38, matching the final block
                // of the metadata.
                rec.SetSqlInt32(32, pLine.Provider_StartNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Provider_StartNum_Originals.Value);
                rec.SetSqlInt32(33, pLine.Provider_EndNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Provider_EndNum_Copies.Value);
                rec.SetSqlInt32(34, pLine.Provider_EndNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Provider_EndNum_Originals.Value);
                rec.SetSqlInt32(35, pLine.Provider_SetStartNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Provider_SetStartNum_Copies.Value);
                rec.SetSqlInt32(36, pLine.Provider_SetStartNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Provider_SetStartNum_Originals.Value);
                rec.SetSqlInt32(37, pLine.Provider_SetEndNum_Copies == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Provider_SetEndNum_Copies.Value);
                // Column 38 is the final ordinal; the record has no columns beyond it.
                rec.SetSqlInt32(38, pLine.Provider_SetEndNum_Originals == 0 ? System.Data.SqlTypes.SqlInt32.Null : pLine.Provider_SetEndNum_Originals.Value);
                
                
                
                // Returns the shared record, now holding this line's values. The next iteration
                // overwrites it in place.
                yield return rec;
            }
        }




        /// <summary>
        /// The empty constructor leaves an empty list, which enumerates to zero records until lines
        /// are added.
        /// </summary>
        public SimplePricingTableType()
        {

        }       

        
      
       
    }
}
