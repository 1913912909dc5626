/*
 * Compares the tables mapped by both programs' data contexts with those that db/T012.sql creates.
 * Both sides are reduced to sorted column strings of one shape, so the order of columns in the
 * script does not matter. The setup alias lets the setup tool's T012DataContext be named beside
 * the unaliased one.
 */
extern alias setup;

using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace ClockTester.Tests
{
    public class DatabaseScriptTests
    {
        /// <summary>
        /// Every table that either program's data context maps stands in db/T012.sql with the same
        /// columns, types, nullability, identity and primary key.
        /// </summary>
        [Fact]
        public void ScriptCreatesEveryTableAsBothProgramsMapIt()
        {
            Dictionary<string, string[]> mapped = new Dictionary<string, string[]>();
            foreach (Type context in new[] { typeof(T012DataContext), typeof(setup::T012SetupTool.T012DataContext) })
            {
                foreach (PropertyInfo table in context.GetProperties()
                    .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(Table<>)))
                {
                    Type entity = table.PropertyType.GetGenericArguments()[0];
                    // A property without ColumnAttribute gives null from Column and is dropped.
                    mapped[entity.GetCustomAttribute<TableAttribute>().Name] = entity.GetProperties()
                        .Select(p => Column(p.Name, p.GetCustomAttribute<ColumnAttribute>()))
                        .Where(c => c != null).OrderBy(c => c).ToArray();
                }
            }

            // The name is the token after CREATE TABLE, and the body runs lazily to the first line
            // starting with ");". Each line is trimmed and loses a trailing comma, the brackets of
            // a leading [Name] and any "(1,1)". So "[Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,"
            // becomes "Id INT IDENTITY NOT NULL PRIMARY KEY".
            Dictionary<string, string[]> script = Regex.Matches(File.ReadAllText(ScriptPath()),
                    @"CREATE TABLE (\S+) \((.*?)\n\);", RegexOptions.Singleline).Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value.Split('\n')
                    .Select(line => Regex.Replace(line.Trim().TrimEnd(','), @"^\[(\w+)\]|\(1,1\)", "$1"))
                    .Where(c => c != "").OrderBy(c => c).ToArray());

            // Fails on a table that the script has but no context maps, as well as the reverse.
            Assert.Equal(mapped.Keys.OrderBy(k => k), script.Keys.OrderBy(k => k));
            foreach (KeyValuePair<string, string[]> table in mapped)
            {
                Assert.Equal(table.Value, script[table.Key]);
            }
        }

        /// <summary>
        /// A mapped column as the script writes it: "Name TYPE [IDENTITY] NULL|NOT NULL [PRIMARY KEY]".
        /// </summary>
        static string Column(string name, ColumnAttribute column)
        {
            if (column == null)
            {
                return null;
            }
            // Only DbType's first word is kept as the type, upper-cased as the script writes it.
            // On Colors, "NVarChar(50)" gives "Colors NVARCHAR(50) NULL", since a column is NULL
            // unless DbType says NOT NULL.
            string dbType = column.DbType.ToUpperInvariant();
            return name + " " + dbType.Split(' ')[0] + (dbType.Contains("IDENTITY") ? " IDENTITY" : "")
                + (dbType.Contains("NOT NULL") ? " NOT NULL" : " NULL") + (column.IsPrimaryKey ? " PRIMARY KEY" : "");
        }

        static string ScriptPath()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs from the output folder to the first ancestor holding db/T012.sql. If there is
            // none, dir becomes null past the root and the loop throws.
            while (!File.Exists(Path.Combine(dir.FullName, "db", "T012.sql")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "db", "T012.sql");
        }
    }
}
