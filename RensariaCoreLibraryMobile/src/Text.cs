namespace Rensaria.CoreLibrary.Mobile
{
    using System;
    using System.Text;

    /// <summary>
    /// Summary description for TextLib
    /// </summary>
    public static class Text
    {
        #region Methods      


        /// <summary>
        /// Endcodes the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string EndcodeText(string text)
        {
            // here is what we want to replace all special characters

            // ' , /  , \  , ?  , " , $  , &  ,:  , // , % , .
            if (String.IsNullOrEmpty(text))
                return "";


            text = text.Replace("'", "sigxqte");

            text = text.Replace(@"\", "bslsh");

            text = text.Replace(@"$", "dlahsn");

            text = text.Replace(@"""", "doxqte");

            text = text.Replace(@"/", "dslash");

            text = text.Replace(@"//", "dbslash");

            text = text.Replace(@":", "cxlon");

            text = text.Replace(@"?", "qustion");

            text = text.Replace(@"&", "axnd");

            text = text.Replace(@"%", "axpcn");

            text = text.Replace(@".", "adot");


            return text;
        }


        /// <summary>
        /// Decodes the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string DecodeText(string text)
        {
            // here is what we want to replace back all special characters

            // ' , /  , \  , ?  , " , $  , &  ,:  , // , % , .
            if (String.IsNullOrEmpty(text))
                return "";

            text = text.Replace("sigxqte", "'");

            text = text.Replace("bslsh", @"\");

            text = text.Replace("dlahsn", @"$");

            text = text.Replace("doxqte", @"""");

            text = text.Replace("dslash", "/");

            text = text.Replace("dbslash", "//");

            text = text.Replace("cxlon", ":");

            text = text.Replace("qustion", "?");

            text = text.Replace("axnd", "&");

            text = text.Replace("axpcn", "%");

            text = text.Replace("adot", ".");


            return text;
        }


        /// <summary>
        /// Replaces the name of the back special char.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string ReplaceBackSpecialChar(string text)
        {
            return DecodeText(text);
        }


        /// <summary>
        /// Replaces the name of the special char.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string ReplaceSpecialChar(string text)
        {
            return EndcodeText(text);
        }


        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns></returns>
        public static byte[] GetBytes(string str)
        {
            return Encoding.UTF8.GetBytes(str);
        }


        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <param name="d">The date .</param>
        /// <returns></returns>
        public static DateTime GetDate(string d)
        {
            if (string.IsNullOrEmpty(d))
                return DateTime.MinValue;

            DateTime d1;
            if (!DateTime.TryParse(d.ToString(), out d1))
                d1 = DateTime.Today;

            return d1;
        }


        /// <summary>
        /// Gets the date from series_yyyymmddhhmmss.
        /// </summary>
        /// <param name="dateseries">The dateseries.</param>
        /// <returns></returns>
        public static DateTime GetDateFromSeries_yyyymmddhhmmss(string dateseries)
        {
            if (string.IsNullOrEmpty(dateseries))
                return DateTime.MinValue;

            if (dateseries.Length != 14)
                return DateTime.MinValue;

            int year = GetInt(dateseries.Substring(0, 4));
            int month = GetInt(dateseries.Substring(4, 2));
            int day = GetInt(dateseries.Substring(6, 2));
            int hour = GetInt(dateseries.Substring(8, 2));
            int min = GetInt(dateseries.Substring(10, 2));
            int sec = GetInt(dateseries.Substring(12, 2));


            return new DateTime(year, month, day, hour, min, sec);
        }


        /// <summary>
        /// Gets the date_ from m/d/y.
        /// </summary>
        /// <param name="dateData">The date data.</param>
        /// <returns></returns>
        public static DateTime GetDate_From_M_slash_D_slash_Y(string dateData)
        {
            if (string.IsNullOrEmpty(dateData))
                return DateTime.MinValue;

            string[] td = dateData.Split('/');
            int month = GetInt(td[0]);
            int day = GetInt(td[1]);
            int year = GetInt(td[2]);

            return new DateTime(year, month, day);
        }


        /// <summary>
        /// To String.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="format">The format.</param>
        /// <param name="ifNovalue">if no value.</param>
        /// <returns></returns>
        public static string GetString(double d, string format, string ifNovalue)
        {
            // this function to calling the toString to avoid the nullpointer of -99.099

            if (d == -99.099)
                return ifNovalue;

            return d.ToString(format);
        }

        /// <summary>
        /// The getstring.
        /// </summary>
        /// <param name="bytes">
        /// The bytes.
        /// </param>
        /// <returns>
        /// The getstring.
        /// </returns>
        public static string GetString(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// The get boolean.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The get boolean.
        /// </returns>
        public static bool GetBoolean(string value)
        {
            var b = false;

            if (!bool.TryParse(value.ToString(), out b))
                b = false;

            return b;
        }

        public static int GetInt(string value)
        {
            if (value == null || value.Length <= 0)
                return 0;

            var i = 0;

            if (!int.TryParse(value.ToString(), out i))
                i = 0;

            return i;
        }

        public static long GetLong(string value)
        {
            if (value == null || value.Length <= 0)
                return 0;

            var l = 0L;

            if (!long.TryParse(value.ToString(), out l))
                l = 0;

            return l;
        }

        public static string GetString(string value)
        {
            if (value == null || value.Length <= 0)
                return "";
            return value;
        }

        public static double GetDouble(string value)
        {
            if (value == null || value.Length <= 0)
                return 0;

            var i = 0.0;

            if (!double.TryParse(value.ToString(), out i))
                i = 0;

            return i;
        }


        public static string GetReadingDateDuration(DateTime from, DateTime to)
        {
            if (from == to)
            {
                return from.ToString("dd MMM yyyy");
            }

            else if ((from.Year == to.Year) && (from.Month == to.Month))
            {
                return from.Day + " - " + to.Day + " " + from.ToString("MMM yyyy");
            }



            else if ((from.Year == to.Year) && (from.Month != to.Month))
            {
                return from.ToString("dd MMM") + " - " + to.ToString("dd MMM") + " " + from.ToString("yyyy");
            }


            else if (from.Year != to.Year)
            {
                return from.ToString("dd MMM yyyy") + " - " + to.ToString("dd MMM yyyy");
            }


            return "";
        }

        public static string Left(string text, int length)
        {
            if (length < 0)
                return text;

            if (text.Length == 0 || length == 0)
                return "";

            if (text.Length <= length)
                return text;

            return text.Substring(0, length);
        }

        public static string Right(string text, int length)
        {
            return text.Substring(text.Length - length);

        }

        /// <summary>
        /// Replaces the get RSS Content.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string ReplaceForRSSContent(string text)
        {
            if (text == null)
                return null;

            if (text.Length <= 0)
                return "";


            //// "
            text = text.Replace("|", "").Replace("quot;", "\"").Replace("ldquo;", "\"").Replace("rdquo;", "\"");

            //// '      '
            text = text.Replace("#39;", "'").Replace("#038;", "&");

            text = text.Replace("amp;", "").Replace("nbsp;", "");

            text = text.Replace("&", "").Replace("&\"", "");

            //// “   
            text = text.Replace("#8220;", "").Replace("#8221;", "");

            //// <   >
            text = text.Replace("lt;", "<").Replace("gt;", ">");

            return text;
        }



        /// <summary>
        /// Replaces the name of the char for chart caption.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string ReplaceForChartCaption(string text)
        {
            // this routine to fix the loading of the newspapar chart XML and view the caption of chart only.
            if (text == null || text.Length <= 0)
                return "";

            text = text.Replace(",", " ");

            text = text.Replace("'", "´");

            text = text.Replace(";", "");

            text = text.Replace("\"", "´");



            return text;

        }

        public static string RemoveHtmlTags(string source)
        {
            char[] array = new char[source.Length];
            int arrayIndex = 0;
            bool inside = false;

            for (int i = 0; i < source.Length; i++)
            {
                char let = source[i];
                if (let == '<')
                {
                    inside = true;
                    continue;
                }
                if (let == '>')
                {
                    inside = false;
                    continue;
                }
                if (!inside)
                {
                    array[arrayIndex] = let;
                    arrayIndex++;
                }
            }
            return new string(array, 0, arrayIndex);
        }


        #endregion
    }

}
