/*
 * Tests helpers on objects and data. IsNullOrEmpty is checked on boxed values, AsJson on omitting
 * nulls and defaults, and Clone against GetShallowCopy. Promo code generation is covered too.
 * DataIntegration.ExecuteCommandSQLFile replays a line-tagged script on an in-memory SQLite
 * connection, both to completion and with rollback on a failing command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galritec.Framework;
using Galritec.Framework.DataIntegration;
using Mono.Data.Sqlite;
using Xunit;

namespace Galritec.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Mixes int, string, bool and list members so one object shows how each helper treats
        /// defaults and collections.
        /// </summary>
        public class Sample
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public bool Active { get; set; }
            public List<int> Items { get; set; }
        }

        /// <summary>
        /// xUnit passes each value boxed as object. 0, false and a space char are expected to count
        /// as empty, while 7 and "a" are not.
        /// </summary>
        [Theory]
        [InlineData(null, true)]
        [InlineData("", true)]
        [InlineData("a", false)]
        [InlineData(0, true)]
        [InlineData(7, false)]
        [InlineData(false, true)]
        [InlineData(' ', true)]
        public void IsNullOrEmpty_treats_defaults_as_empty(object value, bool empty)
        {
            Assert.Equal(empty, value.IsNullOrEmpty());
        }

        [Fact]
        public void AsJson_ignoreNull_drops_nulls_and_defaults_and_Clone_is_deep()
        {
            var sample = new Sample { Id = 0, Name = "x", Active = false, Items = new List<int> { 1 } };

            // With true, Id 0 and Active false are dropped as well as nulls, leaving Name and
            // Items in declaration order.
            Assert.Equal("{\"Name\":\"x\",\"Items\":[1]}", sample.AsJson(true));

            var clone = sample.Clone();
            // Adding to the clone's list leaves the original with one item, so Clone copies the
            // list rather than sharing it.
            clone.Items.Add(2);
            Assert.Single(sample.Items);
        }

        [Fact]
        public void GetShallowCopy_copies_scalars_and_skips_collections()
        {
            var copy = new Sample { Id = 3, Name = "y", Items = new List<int> { 1 } }.GetShallowCopy();

            Assert.Equal(3, copy.Id);
            Assert.Equal("y", copy.Name);
            // Items comes back null, so collections are not copied at all, not even by reference.
            Assert.Null(copy.Items);
        }

        [Fact]
        public void GeneratePromocodes_makes_distinct_prefixed_codes()
        {
            var codes = CampaignHelper.GeneratePromocodes(50, "Summer Sale");

            Assert.Equal(50, codes.Distinct().Count());
            // "Summer Sale" becomes the prefix "summersale", lowercased with its space removed,
            // followed by ten lowercase letters or digits.
            Assert.All(codes, code => Assert.Matches("^summersale[a-z0-9]{10}$", code));
        }

        [Fact]
        public void ExecuteCommandSQLFile_replays_commands_with_parameters()
        {
            string script = Path.GetTempFileName();
            // "cmd=>" sets the text, "param=>@X=value" adds a parameter and "exec=>" runs the
            // command. The "--" and "cmt=>" lines run nothing, since the cmt INSERT would leave
            // three rows where two are expected. The second exec reuses the cmd text with new
            // parameters, and "null" is stored as SQL NULL, giving 2:NULL.
            File.WriteAllLines(script, new[]
            {
                "-- generated",
                "cmd=>CREATE TABLE Customer (Code TEXT, Name TEXT)",
                "exec=>",
                "cmt=>INSERT INTO Customer values ('1','Ana')",
                "cmd=>INSERT INTO Customer (Code, Name) VALUES (@Code, @Name)",
                "param=>@Code=1",
                "param=>@Name=Ana",
                "exec=>",
                "param=>@Code=2",
                "param=>@Name=null",
                "exec=>",
            });

            using (var connection = new SqliteConnection("Data Source=:memory:"))
            {
                // The connection is passed unopened, and the query below works on the same
                // in-memory database, so the method leaves it open.
                Assert.True(new DataIntegration().ExecuteCommandSQLFile(connection, true, script));

                var command = connection.CreateCommand();
                command.CommandText = "SELECT group_concat(Code || ':' || ifnull(Name, 'NULL'), ',') FROM Customer";
                Assert.Equal("1:Ana,2:NULL", command.ExecuteScalar());
            }
        }

        [Fact]
        public void ExecuteCommandSQLFile_rolls_back_and_reports_the_comment_of_a_failing_command()
        {
            string script = Path.GetTempFileName();
            File.WriteAllLines(script, new[]
            {
                "cmd=>INSERT INTO Customer (Code) VALUES ('1')",
                "exec=>",
                "cmt=>INSERT INTO Sale values ('2')",
                "cmd=>INSERT INTO Sale (Code) VALUES ('2')",
                "exec=>",
            });

            using (var connection = new SqliteConnection("Data Source=:memory:"))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "CREATE TABLE Customer (Code TEXT)";
                command.ExecuteNonQuery();

                // The INSERT into the missing Sale table fails, and the exception's message is the
                // cmt=> line placed before that command.
                Assert.Equal("cmt=>INSERT INTO Sale values ('2')", Assert.Throws<Exception>(() => new DataIntegration().ExecuteCommandSQLFile(connection, true, script)).Message);

                command.CommandText = "SELECT count(*) FROM Customer";
                // A count of 0 shows the Customer insert that ran before the failure was rolled
                // back.
                Assert.Equal(0L, command.ExecuteScalar());
            }
        }
    }
}
