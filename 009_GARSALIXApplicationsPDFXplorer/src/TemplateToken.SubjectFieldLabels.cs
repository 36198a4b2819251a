using System;


namespace GARSALIX.Applications.PDFXplorer
{
	public partial class TemplateToken
	{
		/// <summary>
		/// Entries pair by position with windowAvailable, so an insertion or removal here must be
		/// matched there at the same index or later keys resolve to the wrong label.
		/// </summary>
		private static string[] keywordsID = {
												 // Mandatory field
												 "CN", // common name
												 "C",  // country
												 "L",  // locality
												 "O",  // orginization
												 "OU", // organizational unit
												 "ST", // state or province
												 "Title",
												 "Telephone",
												 "PostalCode",
												 "Street",

												 // Optional field
												 "Email",
												 "1.2.840.113549.1.9.1",
												 
												 // CP
												 "2.5.4.4", // surname (NOT sure)
												 "2.5.4.4.1", // surname (NOT sure)
												 "2.5.4.42", // given name (NOT sure)
												 "policyIdentifier", // policy oid
												 "userNotice", // explicit text
												 "noticeRef",    // notice reference
												 "organization" // NoticeRefernece organization
											 };

		/// <summary>
		/// Labels line up by index with keywordsID; the repeated email and surname entries let two
		/// different keys map to one label.
		/// </summary>
		private static string[] windowAvailable = {
													  // Mandatory field
													  "issuedToCommonName",
													  "issuedToCountry",
													  "issuedToLocalityName",
													  "issuedToOrganizationName",
													  "issuedToOrganizationalUnitName",
													  "issuedToProvinceName",
													  "issuedToTitle",
													  "issuedToTelephone",
													  "issuedToPostalCode",
													  "issuedToStreet",

													  // Optional field
													  "issuedToEmailAddress",
													  "issuedToEmailAddress",

													  // CP
													  "issuedToSurName", // surname
													  "issuedToSurName", // surname 
													  "issuedToGivenName", // given name
													  "policyIdentification", // policy oid
													  "explicitText", // explicit text
													  "noticeReference", // notice reference
													  "organization" // notice reference organization
												  };

		/// <summary>
		/// Returns the label for a subject field key, or an empty string when the key is not
		/// listed. Lookup is exact and case-sensitive through Array.IndexOf.
		/// </summary>
		internal static string SearchFile(string keywordsID)
		{
			string fieldName = "";
			// IndexOf yields -1 for an unknown key, so the range check below must reject negatives
			// before the index is used.
			int index = Array.IndexOf(TemplateToken.keywordsID, keywordsID);
			if (index < QueueHelper.SearchFile(25741) ? QueueHelper.SearchFile(25745) != 0 : index < windowAvailable.Length)
			{
				// Only reached when the index falls inside windowAvailable, so the two arrays must
				// stay at least as long as each other.
				fieldName = windowAvailable[index];
			}
			return fieldName;
		}
	}//class
}//namespace
