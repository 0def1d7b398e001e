using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
 

namespace ElneNor.Shared.Models
{
    /// <summary>
    /// One subscriber address. Email may hold a phone number when IsTextNumber is true.
    /// </summary>
    public class WebBulkRecipient
    {
        public string Email { get; set; } = string.Empty;  // may be Name, Phone number, whatever
        public string FriendlyName { get; set; } = string.Empty;
        /// <summary>
        /// Comma, space, semicolon and the inverted question mark are rejected anywhere in the
        /// address.
        /// </summary>
        internal readonly char[] BadEmailCharacters = new char[] { Convert.ToChar(","), Convert.ToChar(" "), Convert.ToChar(";"), Convert.ToChar("¿") };
        [NotMapped]
        public bool IsSelected { get; set; } = false;
        /// <summary>
        /// Option to determine if/whether SocketLabs should send text - 1 = text, 0 = email
        /// </summary>
        public bool IsTextNumber { get; set; } = false;

        public WebBulkRecipient() { }
        public WebBulkRecipient(string email, bool pIsTextNumber)
        {
            Email = email;
            IsTextNumber = pIsTextNumber;
        }
        public WebBulkRecipient(string psEmail, string psFriendlyName, bool pIsTextNumber)
        {
            Email = psEmail;
            FriendlyName = psFriendlyName;
            IsTextNumber = pIsTextNumber;
        }

        /// <summary>
        /// Function to indicate if an Email address is valid or not.
        /// Note: The rest of the validation occurs via the Mailing list.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Email))
                {
                    return false;
                }

                string[] words = Email.Split('@');

                // if there isn't an "@" symbol, then 2 items won't happen
                if (words.Length != 2)
                {
                    return false;
                }

                //  Too long email address, > 320
                if (Email.Length > 320)
                {
                    return false;
                }

                //  Not enough characters before @ sign
                if (words[0].Trim().Length <= 0)
                {
                    return false;
                }

                //  Not enough characters after @ sign
                if (words[1].Trim().Length <= 0)
                {
                    return false;
                }

                //  Email Characters
                if (Email.IndexOfAny(BadEmailCharacters) >= 0)
                {
                    return false;
                }

                //  If the email has passed all of these checks then allow it through
                return true;
            }
        }

        /// <summary>
        /// Changes the items in place and returns the same list instance; a null input is returned
        /// as null.
        /// </summary>
        public static List<WebBulkRecipient> ClearSelected(List<WebBulkRecipient>? pLiRecipients)
        {
            List<WebBulkRecipient> liResults = pLiRecipients;

            if (liResults != null)
            {
                //  Retrieve all the selected recipients
                List<WebBulkRecipient>? LiTemp = liResults.FindAll(i => i.IsSelected == true);
                if (LiTemp != null && LiTemp.Count > 0)
                {
                    foreach (var loopItem in LiTemp)
                    {
                        loopItem.IsSelected = false;
                    }
                }
            }

            return liResults;
        }

        /// <summary>
        /// Function to Select All Recipients
        /// </summary>
        /// <param name="pLiRecipients"></param>
        public static List<WebBulkRecipient>? SelectAll(List<WebBulkRecipient>? pLiRecipients)
        {
            List<WebBulkRecipient> liResults = pLiRecipients;

            if (pLiRecipients != null)
            {
                foreach (var loopItem in liResults)
                {
                    loopItem.IsSelected = true;
                }
            }

            return liResults;
        }
    }
    
}
