/*
 * Checks the static selection helpers and the address check on WebBulkRecipient.
 */
using System.Collections.Generic;
using ElneNor.Shared.Models;

namespace ElneNor.Shared.Models.Tests
{
    public class WebBulkRecipientTests
    {
        //#region Check and select recipients
        [Fact]
        public void SelectAllAndClearSelected_ChangeTheListInPlace()
        {
            List<WebBulkRecipient> LiRecipients = new List<WebBulkRecipient>
            {
                new WebBulkRecipient("ann@x.com", "Ann", false),
                new WebBulkRecipient("bob@x.com", false)
            };

            // SelectAll and ClearSelected change the entries in place and return the same list
            // they were given; a null list comes back as null.
            Assert.Same(LiRecipients, WebBulkRecipient.SelectAll(LiRecipients));
            Assert.All(LiRecipients, i => Assert.True(i.IsSelected));
            // An entry made with the three-argument constructor still passes the address check.
            Assert.True(LiRecipients[0].IsValid);

            Assert.Same(LiRecipients, WebBulkRecipient.ClearSelected(LiRecipients));
            Assert.All(LiRecipients, i => Assert.False(i.IsSelected));
            Assert.Null(WebBulkRecipient.SelectAll(null));
            Assert.Null(WebBulkRecipient.ClearSelected(null));
        }

        /// <summary>
        /// Rejected: empty text, no @, two @, whitespace before or after the @, and a semicolon.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("ann.x.com")]
        [InlineData("ann@x@com")]
        [InlineData(" @x.com")]
        [InlineData("ann@ ")]
        [InlineData("ann;lee@x.com")]
        public void IsValid_RejectsMalformedAddresses(string psEmail)
        {
            Assert.False(new WebBulkRecipient(psEmail, false).IsValid);
        }

        [Fact]
        public void IsValid_RejectsAddressesOver320Characters()
        {
            // 300 + 1 + 19 = 320 characters is accepted; one more domain character makes 321,
            // which is rejected.
            Assert.True(new WebBulkRecipient(new string('a', 300) + "@" + new string('b', 19), false).IsValid);
            Assert.False(new WebBulkRecipient(new string('a', 300) + "@" + new string('b', 20), false).IsValid);
        }
        //#endregion
    }
}
