/*
 * Holds application name, version and title strings in static fields, which the static constructor
 * fills once from appSettings before any of them is first read.
 */
using System.Configuration;

namespace SelriVel.PDF.Tools
{
	/// <summary>
	/// Summary description for MessageClass.
	/// </summary>
	class MessageClass
	{
        // --- Variables ----------------------------------------------------- //

        internal static string CompanyName;
        internal static string ProductName;
        internal static string ProductVersion;
        internal static string Caption;
        internal static string strAppTitle;

        // --- Constructors ----------------------------------------------- //

        static MessageClass()
        {
            CompanyName = "PrinoVex";
            // A missing key yields null, and concatenation treats null as empty, so with both keys
            // absent the title becomes a single space.
            ProductName = ConfigurationSettings.AppSettings.Get("ProductName");
            ProductVersion = ConfigurationSettings.AppSettings.Get("ProductVersion");
            Caption = ProductName + ' ' + ProductVersion;
            // Gets the same value as Caption.
            strAppTitle = MessageClass.ProductName + ' ' + MessageClass.ProductVersion;
        }
	}

}
