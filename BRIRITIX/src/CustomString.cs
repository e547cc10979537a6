/*
 * String helpers for the workflow activities, in three groups. Two routines look up a domain
 * account configuration in the production database: one calls a stored procedure to build a user
 * name, the other reads password rules to build a password. A random string generator builds
 * strings from bytes of RNGCryptoServiceProvider. Several text normalisers clean up names, URLs
 * and size texts. Both database routines call SPSConfig.ReadSPSConfigData first so the production
 * connection string is filled, and both can map a domain record ID to its configuration ID before
 * the main query. GenerateRandomString draws a length with SecureNext, then GenerateString draws
 * each character with SecureNext from a pool built from the chosen character classes.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace BRIRITIX
{
    public class CustomString
    {
        //------ Begin SPECIFIC ------
        public static string GenerateUserNameFromConf(string DomainAccountConfID, bool ByDomainID = true, bool WithDomain = true, string FirstName = "Max", string LastName = "Mustermann")
        {
            // Refreshes the static settings so M42SQLDBConnectionStringProduction is filled before
            // the connection is built.
            SPSConfig.ReadSPSConfigData();

            string GeneratedUserName;

            // generate Userdata
            SqlConnection conn;
            SqlCommand cmd;

            conn = new SqlConnection(SPSConfig.M42SQLDBConnectionStringProduction);
            cmd = new SqlCommand();
            conn.Open();
            cmd.Connection = conn;

            if (ByDomainID)
            {
                cmd.CommandText = "SELECT CUSTAITDomainAccConfADDomain AS Conf FROM SPSADDomainClassBase ADDom WHERE ID=@ID";
                // A null ID is sent as DBNull. Under standard SQL null comparison "ID = NULL"
                // matches no row, so the error text is returned.
                cmd.Parameters.AddWithValue("@ID", (object)DomainAccountConfID ?? DBNull.Value);
                SqlDataReader confreader = cmd.ExecuteReader();

                if (confreader.HasRows == true)
                {
                    confreader.Read();
                    // The column is read as a GUID and turned into its string form, because the
                    // procedure receives it as VarChar.
                    DomainAccountConfID = confreader.GetGuid(0).ToString();
                }
                else
                {
                    DomainAccountConfID = string.Empty;
                }

                // The reader has to be closed before the same command and connection run again.
                // The parameters are cleared so @ID is not sent to the stored procedure.
                confreader.Close();
                cmd.Parameters.Clear();
            }

            if (DomainAccountConfID == string.Empty)
            {
                GeneratedUserName = "Error: No Domain or Domainconf was given.";
            }
            else
            {
                cmd.CommandText = "usp_DALTATROGenerateUserNameFromDomainConf";
                cmd.Parameters.Add("@DomainAccConfID", System.Data.SqlDbType.VarChar).Value = DomainAccountConfID;
                cmd.Parameters.Add("@FirstName", System.Data.SqlDbType.VarChar).Value = FirstName;
                cmd.Parameters.Add("@LastName", System.Data.SqlDbType.VarChar).Value = LastName;

                // Output parameters need an explicit size, and 8000 is the largest fixed VarChar
                // length. The empty starting value is replaced by whatever the procedure sets.
                SqlParameter sqlpar = new SqlParameter("@GeneratedUserName", System.Data.SqlDbType.VarChar, 8000);
                sqlpar.Direction = System.Data.ParameterDirection.Output;
                sqlpar.Value = "";

                cmd.Parameters.Add(sqlpar);


                sqlpar = new SqlParameter("@DomainName", System.Data.SqlDbType.VarChar, 8000);
                sqlpar.Direction = System.Data.ParameterDirection.Output;
                sqlpar.Value = "";

                cmd.Parameters.Add(sqlpar);

                // The command type is switched only here because the same command object ran a
                // text query above.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();

                if (WithDomain)
                {
                    GeneratedUserName = cmd.Parameters["@DomainName"].Value.ToString() + "\\" + cmd.Parameters["@GeneratedUserName"].Value.ToString();
                }
                else
                {
                    GeneratedUserName = cmd.Parameters["@GeneratedUserName"].Value.ToString();
                }
            }
              
            conn.Close();

            return GeneratedUserName;
        }

        /// <summary>
        /// Umlauts and ß are spelled out first so they survive as letters instead of becoming
        /// underscores. Then spaces are removed, and every character other than an ASCII letter,
        /// digit, dot or underscore becomes "_". Example: "Größe ä-b" becomes "Groesse ae-b", then
        /// "Groesseae-b" once spaces are dropped, and finally "Groesseae_b".
        /// </summary>
        public static string ReplaceSpecialChars(string expression_string)
        {
            expression_string = expression_string.Replace("Ä", "Ae");
            expression_string = expression_string.Replace("Ö", "Oe");
            expression_string = expression_string.Replace("Ü", "Ue");
            expression_string = expression_string.Replace("ä", "ae");
            expression_string = expression_string.Replace("ö", "oe");
            expression_string = expression_string.Replace("ü", "ue");
            expression_string = expression_string.Replace("ß", "ss");
            expression_string = expression_string.Replace(" ", "");
            expression_string = System.Text.RegularExpressions.Regex.Replace(expression_string, "[^0-9a-zA-Z ._]", "_");

            return expression_string;
        }

        /// <summary>
        /// Resolves the configuration the same way as GenerateUserNameFromConf, then reads its
        /// password rules. When UseStdPassword is set, the stored standard password is returned.
        /// Otherwise the result is a random string whose length lies between the configured minimum
        /// and maximum, both inclusive. A configuration ID with no rule row returns an empty
        /// string.
        /// </summary>
        public static string GenerateRandomStringFromConf(string DomainAccountConfID, bool ByDomainID = true, bool WithDomain = true)
        {
            string GeneratedString = string.Empty;

            SPSConfig.ReadSPSConfigData();

            // generate Userdata
            SqlConnection conn;
            SqlCommand cmd;

            conn = new SqlConnection(SPSConfig.M42SQLDBConnectionStringProduction);
            cmd = new SqlCommand();
            conn.Open();
            cmd.Connection = conn;

            if (ByDomainID)
            {
                cmd.CommandText = "SELECT CUSTAITDomainAccConfADDomain AS Conf FROM SPSADDomainClassBase ADDom WHERE ID=@ID";
                cmd.Parameters.AddWithValue("@ID", (object)DomainAccountConfID ?? DBNull.Value);
                SqlDataReader confreader = cmd.ExecuteReader();

                if (confreader.HasRows == true)
                {
                    confreader.Read();
                    DomainAccountConfID = confreader.GetGuid(0).ToString();
                }
                else
                {
                    DomainAccountConfID = string.Empty;
                }

                confreader.Close();
                cmd.Parameters.Clear();
            }

            if (DomainAccountConfID == string.Empty)
            {
                GeneratedString = "Error: No Domain or Domainconf was given.";
            }
            else
            {
                cmd.CommandText = "SELECT GeneratedPwdUseBigLetters, GeneratedPwdUseSpecialChars, GeneratedPwdUseSmallLetters, GeneratedPwdUseNumbers, GeneratedPwdMinLength, GeneratedPwdMaxLength, StdPassword, UseStdPassword FROM CUSTAITDomainAccConfClassBase WHERE ID=@ID";
                // The earlier parameters were cleared, or none were added when ByDomainID is
                // false, so @ID is never added twice.
                cmd.Parameters.AddWithValue("@ID", DomainAccountConfID);
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows == true)
                {
                    reader.Read();

                    // The flags are unboxed as byte, so the columns must be tinyint; any nonzero
                    // value counts as true.
                    bool GeneratedPwdUseBigLetters = Convert.ToBoolean((byte)reader["GeneratedPwdUseBigLetters"]);
                    bool GeneratedPwdUseSpecialChars = Convert.ToBoolean((byte)reader["GeneratedPwdUseSpecialChars"]);
                    bool GeneratedPwdUseSmallLetters = Convert.ToBoolean((byte)reader["GeneratedPwdUseSmallLetters"]);
                    bool GeneratedPwdUseNumbers = Convert.ToBoolean((byte)reader["GeneratedPwdUseNumbers"]);
                    // The lengths are read by position 4 and 5 in the SELECT list, so the column
                    // order in the query must not change.
                    int GeneratedPwdMinLength = reader.GetInt32(4);
                    int GeneratedPwdMaxLength = reader.GetInt32(5);
                    string StdPassword = reader["StdPassword"].ToString();
                    bool UseStdPassword = Convert.ToBoolean((byte)reader["UseStdPassword"]);

                    if(UseStdPassword)
                    {
                        GeneratedString = StdPassword;
                    }
                    else
                    {
                        // GenerateRandomString excludes its maximum, so adding 1 lets the
                        // configured maximum itself be chosen. For example, min 8 and max 12 call
                        // SecureNext(8, 13), which gives lengths 8 to 12.
                        GeneratedString = CustomString.GenerateRandomString(GeneratedPwdMinLength, GeneratedPwdMaxLength + 1, GeneratedPwdUseSmallLetters, GeneratedPwdUseBigLetters, GeneratedPwdUseNumbers, GeneratedPwdUseSpecialChars);
                    }
                }
                else
                {
                    DomainAccountConfID = string.Empty;
                }

                reader.Close();
            }

            conn.Close();

            return GeneratedString;
        }
        //------ End SPECIFIC ------

        public static string GenerateRandomString(int GeneratedStringMinLength, int GeneratedStringMaxLength, bool UseSmallLetters, bool UseBigLetters, bool UseNumbers, bool UseSpecialSigns)
        {
            // The maximum is exclusive: bounds 5 and 9 give a length from 5 to 8, so callers pass
            // their inclusive maximum plus one.
            int stringlen = SecureNext(GeneratedStringMinLength, GeneratedStringMaxLength);
            return GenerateString(stringlen, UseSmallLetters, UseBigLetters, UseNumbers, UseSpecialSigns);
        }

        /// <summary>
        /// Returns minValue plus a random unsigned 32-bit value taken modulo the range, so the
        /// result lies in [minValue, maxValue). A range of 0 or 1 returns minValue without drawing
        /// any bytes, and minValue above maxValue throws.
        /// </summary>
        private static int SecureNext(int minValue, int maxValue)
        {
            if (minValue > maxValue)
            {
                throw new ArgumentOutOfRangeException("minValue");
            }

            // The difference is computed as long so it cannot overflow when the bounds are far
            // apart, as with -2,000,000,000 and 2,000,000,000.
            long range = (long)maxValue - minValue;

            if (range <= 1)
            {
                return minValue;
            }

            byte[] buffer = new byte[4];

            // A new provider is created and disposed on every call, and each draw takes four fresh
            // bytes.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }

            // Example: bytes that read as 1,000,003, with minValue 8 and range 5, give 1,000,003 %
            // 5 = 3, so the result is 11.
            return (int)(minValue + (BitConverter.ToUInt32(buffer, 0) % range));
        }

        /// <summary>
        /// The pool joins the chosen classes in a fixed order: lower case, upper case, digits, then
        /// special signs. Each character is picked by an index from SecureNext(0, totalLen).
        /// Characters may repeat, and no class is sure to appear in the result.
        /// </summary>
        public static string GenerateString(int StringLen, bool UseSmallLetters, bool UseBigLetters, bool UseNumbers, bool UseSpecialSigns)
        {
            // i is the write position while charArray is filled, and totalLen starts from it at 0.
            int          i = 0,
                         totalLen = i;
            string       RandomString,
                         Str;

            RandomString = "";

            char[] smallcharArray = "abcdefghijklmnopqrstuvwxyz".ToCharArray();
            char[] bigcharArray = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
            char[] numArray = "1234567890".ToCharArray();
            char[] SpecialSignArray = "#/\\-*+!$%&()=".ToCharArray();
            
            
            if(UseSmallLetters == true)
            {
                totalLen += smallcharArray.Length;
            }

            if(UseBigLetters == true)
            {
                totalLen += bigcharArray.Length;
            }

            if(UseNumbers == true)
            {
                totalLen += numArray.Length;
            }
            
            if(UseSpecialSigns == true)
            {
                totalLen += SpecialSignArray.Length;
            }
            
            

            // totalLen is the exact sum of the chosen class sizes (26, 26, 10 and 13), so the
            // fills below end exactly at the array's end. For example, letters and digits together
            // give 62.
            char[] charArray = new char[totalLen];

            if(UseSmallLetters == true)
            {
                for(int j = 0; j < smallcharArray.Length; j++){
                    charArray[i] = smallcharArray[j];
                    i++;
                }
            }

            if(UseBigLetters == true)
            {
                for(int j = 0; j < bigcharArray.Length; j++){
                    charArray[i] = bigcharArray[j];
                    i++;
                }
            }
                
            if(UseNumbers == true)
            {
                for(int j = 0; j < numArray.Length; j++){
                    charArray[i] = numArray[j];
                    i++;
                }
            }
                
            if(UseSpecialSigns == true)
            {
                for(int j = 0; j < SpecialSignArray.Length; j++){
                    charArray[i] = SpecialSignArray[j];
                    i++;
                }
            }

            // Each pass appends one character, so the loop runs StringLen times; a StringLen of 0
            // or less returns an empty string.
            while (RandomString.Length < StringLen)
            {
                // totalLen is the exclusive bound, so an index from 0 to totalLen - 1 is picked.
                // With digits only, this is SecureNext(0, 10).
                int randomIndex = SecureNext(0, totalLen);
                Str = charArray[randomIndex].ToString();
                RandomString = RandomString + Str;
            }

            return RandomString;
        }

        /// <summary>
        /// True when any character is a Unicode decimal digit; an empty string gives false.
        /// </summary>
        public static bool IsNumInString(string CustomString)
        {
            return CustomString.Any(char.IsDigit);
        }

        /// <summary>
        /// Any of the separators splits the text, and empty pieces are dropped. So "a..b" split on
        /// "." gives two parts, and text made only of separators gives an empty array.
        /// </summary>
        public static string[] String_split(string CustomString, string[] split_separatators)
        {
            return CustomString.Split(split_separatators, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Trims the text, then uses double.TryParse with the current culture, so signs, thousand
        /// separators and exponents are accepted along with digits.
        /// </summary>
        public static bool Is_Number(string CustomString)
        {
            double Result;
            bool Itis; 
            
            if(double.TryParse(CustomString.Trim(),out Result)){
                Itis = true;
            }else{
                Itis = false;
            }
            
            return Itis;
        }

        /// <summary>
        /// Only spaces are encoded, as %20; every other character passes through unchanged.
        /// </summary>
        public static string ParseURL(string URL)
        {
            URL = URL.Replace(" ","%20");

            return URL;
        }

        public static string ParseFileName(string FileName)
        {
            FileName = FileName.Replace("https://","");
            FileName = FileName.Replace(".","_");
            FileName = FileName.Replace(":","_");
            FileName = FileName.Replace("/","_");
            FileName = FileName.Replace("\\","_");
            FileName = FileName.Replace("?","_");
            FileName = FileName.Replace("*","_");
            
            return FileName;
        }

        /// <summary>
        /// Capitalises the first letter of each space-separated word and lowercases the rest. It
        /// then joins the words without spaces and removes apostrophes, dots, hyphens and percent
        /// signs. Example: "my source-code v.2" gives "MySourcecodeV2".
        /// </summary>
        public static string ParseSourceCode(string CustomString)
        {
            string[] splitSignFirst = new[] { " " };
            string[] CstrSplit = String_split(CustomString, splitSignFirst);
            CustomString = "";

            string word;

            for (int i = 0; i < CstrSplit.Length; i++)
            {
                // String_split drops empty words, so every word has at least one character for
                // Substring(0, 1).
                word = CstrSplit[i].Substring(0, 1).ToUpper();
                word += CstrSplit[i].Substring(1, CstrSplit[i].Length-1).ToLower();

                CustomString += word;
            }
                       
            CustomString = CustomString.Replace("'","");
            CustomString = CustomString.Replace(".","");
            CustomString = CustomString.Replace("-","");
            CustomString = CustomString.Replace("%","");
           
            return CustomString;
        }

        /// <summary>
        /// Turns a size text into a string of digits. Each word is lowercased and cut at its first
        /// dot or comma, so decimals are dropped. Units are then written out as zeros, and only
        /// digits are kept. Example: "1,5 TB" gives "1," and "tb", which join to "1,tb". The comma
        /// becomes "000" and "tb" becomes "000000", so the result is "1000000000".
        /// </summary>
        public static string ParseForState(string CustomString)
        {
            string[] splitSignFirst = new[] { " " };
            string[] CstrSplit = String_split(CustomString, splitSignFirst);
            CustomString = "";

            string[] splitSignSecond = new[] { ".", "," };
            string[] retval;
            for (int i = 0; i < CstrSplit.Length; i++)
            {
                string word = CstrSplit[i].ToLower();
                retval = String_split(word, splitSignSecond);

                // A word that held a comma keeps a trailing "," as a marker, so the replacement
                // below still adds three zeros. A dot leaves no marker.
                if(word.Contains(","))
                {
                    CustomString = CustomString + retval.FirstOrDefault() + ",";
                }
                else
                {
                    CustomString += retval.FirstOrDefault();
                }
            }

            CustomString = CustomString.Replace("'","");
            CustomString = CustomString.Replace(".","");
            CustomString = CustomString.Replace("-","");
            CustomString = CustomString.Replace("%","");
            CustomString = CustomString.Replace(" ","");
            // The comma is expanded before the units are replaced, and "gb" and "tb" only match
            // after the spaces between number and unit are gone.
            CustomString = CustomString.Replace(",","000");   
            CustomString = CustomString.Replace("gb","000");
            CustomString = CustomString.Replace("tb","000000");
           
            string Custom_String_to_number = "";
            
            for (int i = 0; i < CustomString.Length; i++)
            {
                // Each character is tested on its own, so signs and separators fail
                // double.TryParse and only digits are kept.
                if(Is_Number(CustomString[i].ToString()))
                {
                    Custom_String_to_number = Custom_String_to_number + CustomString[i];
                }
            }

            return Custom_String_to_number;
        }

        /// <summary>
        /// True only for exactly "-" or "*"; any other text, including longer strings, gives false.
        /// </summary>
        public static Boolean Is_SpecialChar(string letter) 
        {
            Boolean bool_value;

            if (new string[] { "-", "*" }.Contains(letter))
            {
                bool_value = true;
            }
            else
            {
                bool_value = false;
            }

            return bool_value;
        }
    }
}
