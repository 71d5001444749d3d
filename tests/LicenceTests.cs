/*
 * Checks the server licence controller with licence data supplied by a test accessor instead of
 * stored data. Controller builds the accessor from a licence number and a user list, passes in the
 * current user, and calls Initialize before any query. Each assertion therefore reads the state
 * that Initialize worked out. The cases are a bad checksum, a user missing from the list, an empty
 * licence, an empty current user and a malformed number.
 */
using System;
using Dalmevel.Controllers;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions.ExceptionTypes;
using Xunit;

namespace Dalmevel.Tests
{
    /// <summary>
    /// The server licence check with licence data handed in by the caller; it must refuse what is not licensed.
    /// </summary>
    public class LicenceTests
    {
        /// <summary>
        /// Fills LicenceData once in the constructor and hands back that same instance on each
        /// call.
        /// </summary>
        private class LicenceDataAccessor : ILicenceDataAccessor
        {
            private readonly LicenceData data;
            public LicenceDataAccessor(string licenceNumberFull, params string[] users)
            {
                data = new LicenceData(licenceNumberFull);
                foreach (string user in users)
                    data.Users.Add(user);
            }
            public LicenceData GetLicenceData() { return data; }
        }

        private static ServerLicenceController Controller(string licence, string currentUser, params string[] users)
        {
            var controller = new ServerLicenceController(new LicenceDataAccessor(licence, users), currentUser);
            // Initialize must run before LicenceDescription and the licence queries are read, and
            // it can throw itself, as the empty-user case shows.
            controller.Initialize();
            return controller;
        }

        [Fact]
        public void ALicenceWithABadChecksumIsRefused()
        {
            // The current user is on the list, so the refusal comes only from the checksum.
            ServerLicenceController controller = Controller("55500001-10000000-12345678", @"OFFICE\alice", @"OFFICE\alice");

            Assert.Equal("The licence is invalid.", controller.LicenceDescription);
            Assert.False(controller.IsSendLicenced());
        }

        [Fact]
        public void AnUnlicensedUserIsRefused()
        {
            // The user list is checked apart from the checksum, so this reaches the user rule.
            Assert.False(Controller("55500001-10000000-12345678", @"OFFICE\bob", @"OFFICE\alice").IsCurrentUserLicenced());

            // An empty licence number counts as unlicensed rather than invalid, and it has its own
            // description.
            ServerLicenceController unlicensed = Controller("", @"OFFICE\alice", @"OFFICE\alice");
            Assert.Equal("The product is not licensed.", unlicensed.LicenceDescription);
            Assert.False(unlicensed.IsSendLicenced());

            // With no listed users and an empty current user, Initialize throws a
            // LicensingException that carries an error code.
            var noUser = Assert.Throws<LicensingException>(() => Controller("55500001-10000000-12345678", ""));
            Assert.Equal("04-33-02-09", noUser.ErrorCode);
            // A number in the wrong shape is rejected with ArgumentException instead.
            Assert.Throws<ArgumentException>(() => Controller("5550-1-2", @"OFFICE\alice"));
        }
    }
}
