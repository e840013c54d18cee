/*
 * Checks the local database helper and the receipt text helpers that the business layer depends
 * on. The database tests run in the shared LocalDatabase collection, and LocalDbTest gives each
 * test a new temp folder and database file. Each test writes rows through DbHelper, reads them
 * back through its list, object, scalar or count queries, and checks the values and the true or
 * false results. The receipt text class needs no database; it checks how strings are cut and
 * padded to fixed printer columns.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;
using Xunit;

namespace CheckoutTests
{
    // The rules of SeviceLayer.DbService.DbHelper that the business and scale layers rest on.
    [Collection("LocalDatabase")]
    public class ServiceLayerDbTests : LocalDbTest
    {
        /// <summary>
        /// Target type for column mapping: each column fills the property of the same name, and
        /// Missing has no matching column, so it keeps its initial "kept".
        /// </summary>
        public class Row
        {
            public int Id { get; set; }
            public long BigN { get; set; }
            public decimal Amt { get; set; }
            public double AmtDouble { get; set; }
            public DateTime D { get; set; }
            public bool Flag { get; set; }
            public string Name { get; set; }
            public int? NullableN { get; set; }
            public DateTime? NoDate { get; set; }
            public string Missing { get; set; } = "kept";
        }

        [Fact]
        public void FreshDatabaseHasTheSchemaAndReplaceUpsertsById()
        {
            foreach (string t in new[] { "sys_store", "t_bi_product", "t_sale_master", "t_sale_detail_PrnPreView", "t_bi_ElecDev", "t_print_item_set" })
            {
                Assert.True(DbHelper.TableExist(t), t);
            }

            // Synced tables upsert by id.
            Assert.True(DbHelper.ExecuteSql("replace into t_bi_type (id, typeid, spid, name) values (5, 'T5', 1, 'old')"));
            // SQLite's replace deletes the row holding the same id and inserts the new one. The
            // name becomes 'new' and only one row with typeid T5 remains.
            Assert.True(DbHelper.ExecuteSql("replace into t_bi_type (id, typeid, spid, name) values (5, 'T5', 1, 'new')"));
            Assert.Equal("new", DbHelper.ExecuteObject<string>("select name from t_bi_type where id = 5"));
            Assert.Equal(1, DbHelper.execSqlInt("select count(*) from t_bi_type where typeid = 'T5'"));
        }

        [Fact]
        public void ColumnsFillPropertiesByNameWithConversion()
        {
            // One call runs several statements separated by semicolons. The amount is stored as
            // the text '12.50' in a numeric column, and it must come back as a number.
            Assert.True(DbHelper.ExecuteSql(
                "create table m (id integer primary key, n integer, amt numeric, d datetime, flag integer, name text, note text);" +
                "insert into m values (1, 7, '12.50', '2024-05-06 07:08:09', 1, 'A', null);" +
                "insert into m values (2, 8, 3, '2024-01-01', 0, 'B', null);"));

            // The aliases test the mapping rules. BIGN fills BigN, so names match without regard
            // to case. notaprop has no property and is skipped. amt is converted to double for
            // AmtDouble. The null note leaves NoDate null.
            List<Row> rows = DbHelper.ExecuteList<Row>(
                "select m.*, 'extra' as notaprop, n as BIGN, amt as amtdouble, n as nullablen, note as nodate from m order by id");

            Assert.Equal(2, rows.Count);
            Row r = rows[0];
            Assert.Equal(1, r.Id);
            Assert.Equal(7L, r.BigN);
            Assert.Equal(12.5m, r.Amt);
            Assert.Equal(12.5, r.AmtDouble);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), r.D);
            Assert.True(r.Flag);
            Assert.False(rows[1].Flag);
            Assert.Equal("A", r.Name);
            Assert.Equal(7, r.NullableN);
            Assert.Null(r.NoDate);
            Assert.Equal("kept", r.Missing);

            // Simple T: the first column of the first row, the default when there is no row.
            Assert.Equal(15.5, DbHelper.ExecuteObject<double>("select sum(amt) from m"));
            // Id 99 matches no row, so the result is default(int), which is 0.
            Assert.Equal(0, DbHelper.ExecuteObject<int>("select n from m where id = 99"));
        }

        [Fact]
        public void ParametersBindFromArraysAndAnonymousObjects()
        {
            // The first commit's TurnWorkBusiness binds an anonymous object and reads last_insert_rowid().
            var turnWork = new TurnWorkBusiness();
            int id1 = turnWork.InsertGetMoneyRec(new t_halfdraw_flow_Model { spid = 1, sid = 2, machno = "01", amt = 100.5m, createtime = new DateTime(2024, 1, 2, 3, 4, 5), memo = "a" });
            int id2 = turnWork.InsertGetMoneyRec(new t_halfdraw_flow_Model { spid = 1, sid = 2, machno = "01", amt = 20m, createtime = DateTime.Now, memo = "b" });
            // The second insert gets the next rowid, one above the first.
            Assert.Equal(id1 + 1, id2);

            // The apostrophe is bound as a parameter value, not written into the SQL text, so the
            // statement stays valid.
            Assert.True(DbHelper.ExecuteSql("update t_halfdraw_flow set memo = @memo where id = @id",
                new SQLiteParameter("@memo", "O'Brien"), new SQLiteParameter("@id", id1)));

            t_halfdraw_flow_Model row = DbHelper.ExecuteObject<t_halfdraw_flow_Model>("select * from t_halfdraw_flow where id = " + id1);
            Assert.Equal("O'Brien", row.memo);
            Assert.Equal(100.5m, row.amt);
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), row.createtime);
            // The anonymous object's id property binds to @id.
            Assert.Equal("b", DbHelper.ExecuteScalar("select memo from t_halfdraw_flow where id = @id", new { id = id2 }));
        }

        [Fact]
        public void ABatchIsOneTransactionThatRollsBackOnAFailingRow()
        {
            const string sql = "insert into t_sale_jkd_detail (id, flowid) values (@id, @flowid)";
            // Builds one parameter array for each id, and each array is one row of the batch.
            List<SQLiteParameter[]> Rows(params int[] ids) =>
                ids.Select(i => new[] { new SQLiteParameter("@id", i), new SQLiteParameter("@flowid", "F" + i) }).ToList();

            // The repeated id 1 makes the third insert fail. The count of 0 afterwards shows that
            // the first two inserts were rolled back as well.
            Assert.False(DbHelper.ExecuteSql(sql, Rows(1, 2, 1)));
            Assert.Equal(0, DbHelper.execSqlInt("select count(*) from t_sale_jkd_detail"));

            Assert.True(DbHelper.ExecuteSql(sql, Rows(1, 2, 3)));
            Assert.Equal(3, DbHelper.execSqlInt("select count(*) from t_sale_jkd_detail"));
            // A failing plain statement gives false, not an exception.
            Assert.False(DbHelper.ExecuteSql("insert into no_such_table values (1)"));
        }
    }

    // The fixed-width receipt text: an ASCII character is one column, a Chinese one two.
    public class ServiceLayerReceiptTextTests
    {
        [Fact]
        public void TextIsCutAndPaddedToPrinterColumns()
        {
            // Each Chinese character takes two columns, so "款项" fills 4 of the 8 columns and is
            // padded with 4 spaces.
            Assert.Equal("款项    ", "款项".SubStringByCharRight(8, " "));
            Assert.Equal("   12.50", "12.50".SubStringByCharLeft(8, " "));
            Assert.Equal("-----", "-".SubStringByCharRight(5));
            // A two-column character that does not fit is left out and its column padded.
            Assert.Equal("商品名 ", "商品名称ABC".SubStringByCharRight(7, " "));
            // "结束" leaves 5 of 9 columns free, split as 2 on the left and 3 on the right. With the
            // fourth argument 1, the extra column goes to the left instead.
            Assert.Equal("  结束   ", "结束".SubStringByCharCenter(9));
            Assert.Equal("   结束  ", StringExtensions.SubStringByCharCenter("结束", 9, " ", 1));
        }
    }
}
