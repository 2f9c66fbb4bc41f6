// Stand-in for the host program's common library (pelnodexModCommon): the clinic program that
// loads galtaVia is not here. The queries run for real on MariaDB; PELNODEX_DB sets the connection.
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace pelnodexModCommon
{
    public static class modCommon
    {
        public static string myCon =>
            Environment.GetEnvironmentVariable("PELNODEX_DB") ?? "Server=127.0.0.1;User ID=galtavia;Password=galtavia";

        /// <summary>
        /// The workstation records; [1] holds this clinic's code.
        /// </summary>
        public static Wksrec[] WKSREC { get; } = { new Wksrec(), new Wksrec { Yoyangno = "12345678" } };

        public static T DpQueryFirst<T>(string con, string sql, object param, string database)
        {
            var builder = new MySqlConnectionStringBuilder(con) { Database = database };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            {
                return connection.QueryFirstOrDefault<T>(sql, param);
            }
        }

        public static void Msg(string text)
        {
            MessageBox.Show(text);
        }

        /// <summary>
        /// Sets the form's bounds from the lines stored under key: left, top, width, height.
        /// </summary>
        public static void LoadLayout(Form form, string key)
        {
            var lines = SettingsBase<IEnumerable<string>>.GetValue(key).Select(int.Parse).ToArray();
            form.Bounds = new Rectangle(lines[0], lines[1], lines[2], lines[3]);
        }

        public static void SaveLayout(Form form, string key)
        {
            SettingsBase<IEnumerable<string>>.SetValue(key,
                new[] { form.Left, form.Top, form.Width, form.Height }.Select(x => x.ToString()).ToList());
        }

        public static class BaseListR
        {
            public static class Ai
            {
                public static bool 사용안함 { get; set; }
            }
        }

        public static class Ref
        {
            public static class TalveFen
            {
                public static Task LoggingErrorAsync(Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    return Task.CompletedTask;
                }
            }
        }
    }

    public class Wksrec
    {
        public string Yoyangno { get; set; }
    }

    /// <summary>
    /// The host's settings, kept in memory here.
    /// </summary>
    public static class SettingsBase<T>
    {
        static readonly Dictionary<string, T> Values = new Dictionary<string, T>();

        public static T GetValue(string key)
        {
            return Values.TryGetValue(key, out var value) ? value : default;
        }

        public static void SetValue(string key, T value)
        {
            Values[key] = value;
        }
    }

    public static class SettingsBool
    {
        public static bool AI_NoAutoPopup_상병추천
        {
            get => SettingsBase<bool>.GetValue(nameof(AI_NoAutoPopup_상병추천));
            set => SettingsBase<bool>.SetValue(nameof(AI_NoAutoPopup_상병추천), value);
        }
    }
}
