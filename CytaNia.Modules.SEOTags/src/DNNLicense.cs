/*
 * Builds a license key by hashing the lowercased request host, the module version and a fixed
 * suffix, then cutting the hash into four dash-separated groups.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Web;

namespace CytaNia.Modules.SEOTags
{
    public static class DNNLicense
    {
        public static string ModuleVersion()
        {
            return "01.00.00";
        }

        public static string GetModuleLicenseKey()
        {
            // The host comes from the current request, so reaching the site through www or through
            // the bare domain gives different keys.
            string strClearTexts = GetDomainName() + "_" + ModuleVersion() + "_seotags";

            UnicodeEncoding objEncoding = new UnicodeEncoding();
            byte[] data = objEncoding.GetBytes(strClearTexts);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] md5data = md5.ComputeHash(data);
            string result = Convert.ToBase64String(md5data);
            // Dropping every character other than word characters, dots, @ and dashes removes +, /
            // and =, so the 24-character Base64 digest gets shorter by a varying count.
            result = Regex.Replace(result, "[^\\w\\.@-]", "");

            string strLicenseKey = "";
            // The groups take characters 1 to 16 and skip index 0; a shorter result is returned as
            // it is, without dashes and without uppercasing.
            if (result.Length >= 18)
            {
                strLicenseKey = result.Substring(1, 4) + "-" + result.Substring(5, 4) + "-" + result.Substring(9, 4) + "-" + result.Substring(13, 4);
                strLicenseKey = strLicenseKey.ToUpper();
            }
            else
            {
                strLicenseKey = result;
            }

            return strLicenseKey;
        }

        public static string GetDomainName()
        {
            string domainName = HttpContext.Current.Request.Url.Host.ToString().ToLower();
            return domainName;
        }
    }
}
