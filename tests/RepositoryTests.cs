/*
 * Seeds rows into the cs2002 database on the server named by modCommon.myCon, then checks that the
 * repository name lookups pick today's row over older and future-dated ones and return null for an
 * unknown code. Each test writes its rows through Execute first, then reads them back through a
 * repository.
 */
using Dapper;
using galtaVia.Repositories;
using MySqlConnector;
using pelnodexModCommon;
using System;
using Xunit;

namespace galtaVia.Tests
{
    public class RepositoryTests
    {
        /// <summary>
        /// Dates are yyyyMMdd strings to match the ymd columns; both are fixed once, when the class
        /// is first used.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyyMMdd");
        static readonly string Future = DateTime.Today.AddDays(2).ToString("yyyyMMdd");

        static void Execute(string sql, object param)
        {
            // Keeps the server and credentials from the shared connection string but points it at
            // the cs2002 database.
            var builder = new MySqlConnectionStringBuilder(modCommon.myCon) { Database = "cs2002" };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            {
                // Given an array as the parameter, Dapper runs the statement once for each
                // element.
                connection.Execute(sql, param);
            }
        }

        [Fact]
        public void NameLookups_TakeTheNewestRowNotDatedInTheFuture_AndNullForAnUnknownCode()
        {
            // These tables share a code, date and name layout that differs only in the column
            // prefix and name column.
            foreach (var (table, prefix, name) in new[] { ("jk", "jk", "jk_kormyung"), ("suga", "su", "su_kormyung"), ("yakga", "ya", "ya_myung") })
            {
                // REPLACE INTO lets a rerun overwrite earlier rows that share a primary or unique
                // key.
                Execute($"REPLACE INTO {table} ({prefix}_code, {prefix}_ymd, {name}) VALUES (@code, @ymd, @name)", new[]
                {
                    new { code = "TEST01", ymd = "20000101", name = "old" },
                    new { code = "TEST01", ymd = Today, name = "current" },
                    new { code = "TEST01", ymd = Future, name = "future" },
                });
            }

            Assert.Equal("current", new JkRepository().GetJkMyung("TEST01"));
            Assert.Equal("current", new SugaRepository().GetSugaMyung("TEST01"));
            Assert.Equal("current", new YakgaRepository().GetYakgaMyung("TEST01"));
            Assert.Null(new YakgaRepository().GetYakgaMyung("NO-SUCH-CODE"));
        }

        [Fact]
        public void GetSkMyung_TakesTheLowestIlyunOfTheNewestDate()
        {
            // Two rows share today's date, so ilyun 1 beats 2; the future row is skipped even
            // though its ilyun is also 1.
            Execute("REPLACE INTO sknames (skn_code, skn_ymd, skn_ilyun, skn_kormyung) VALUES (@code, @ymd, @ilyun, @name)", new[]
            {
                new { code = "TEST01", ymd = "20000101", ilyun = 1, name = "old" },
                new { code = "TEST01", ymd = Today, ilyun = 2, name = "second" },
                new { code = "TEST01", ymd = Today, ilyun = 1, name = "first" },
                new { code = "TEST01", ymd = Future, ilyun = 1, name = "future" },
            });

            Assert.Equal("first", new SkNamesRepository().GetSkMyung("TEST01"));
            Assert.Null(new SkNamesRepository().GetSkMyung("NO-SUCH-CODE"));
        }
    }
}
