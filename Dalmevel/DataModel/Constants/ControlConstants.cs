/*
 * Shared constants for reading command messages: separator characters for splitting command text,
 * action names, yes/true words, and XPath expressions that pull fields out of a comm XML document.
 * The absolute paths address elements and attributes under /comm/action. The three metadataitem
 * paths are relative and only work once a node selected by XPathMetadataitems is the context node.
 */
using System;

namespace Dalmevel.DataModel.Constants
{
    public static class ControlConstants
    {
        #region Separators      

        /// <summary>
        /// CommandSeparator, SubCommandSeperator and MetadataSeparator use three distinct character
        /// codes, so splitting text on one of them leaves the other two in place.
        /// </summary>
        public const char CommandSeparator = (char)17;

        public const char SubCommandSeperator = (char)18;

        public const char MetadataSeparator = (char)19;

        /// <summary>
        /// Unlike the three separators above, the licence number separator is a plain printable
        /// hyphen.
        /// </summary>
        public const char LicenceNumberSeparator = '-';

        #endregion
        
        #region Action Constants
        public const string Init = "INIT";

        public const string Upload = "UPLOAD";

        public const string Focus = "FOCUS";

        public const string FocusOnLoad = "FOCUSONLOAD";
        #endregion

        #region misc

        public const string TRUE = "TRUE";

        public const string YES = "YES";

        #endregion

        #region XPathStrings
        /// <summary>
        /// Expressions wrapped in string() return text, not nodes; under XPath rules a missing
        /// element or attribute gives an empty string instead of an error.
        /// </summary>
        public const string XPathCommNumber = @"string(/comm/@number)";

        public const string XPathActioName = @"string(/comm/action/@name)";

        public const string XPathActionVersion = @"string(/comm/action/@version)";

        public const string XPathDalmevelarchiveid = @"string(/comm/action/settings/dalmevelarchiveid/text())";

        public const string XPathDatastoreLocation = @"string(/comm/action/datastore/location/text())";

        public const string XPathDatastoreType = @"string(/comm/action/datastore/location/@type)";

        public const string XPathDatastoreLibrary = @"string(/comm/action/datastore/library/text())";

        public const string XPathDatastoreAccessToken = @"string(/comm/action/datastore/accesstoken/text())";

        public const string XPathDatastoreRefreshToken = @"string(/comm/action/datastore/refreshtoken/text())";

        /// <summary>
        /// There is no string() wrapper here, so this selects the set of recordlink elements for
        /// the caller to iterate.
        /// </summary>
        public const string XPathRecordLinks = @"/comm/action/recordlinks/recordlink";

        public const string XPathLicence = @"string(/comm/action/settings/licence/text())";

        public const string XPathLocalfilename = @"string(/comm/action/settings/localfilename/text())";

        public const string XPathSubfolders = @"string(/comm/action/settings/subfolders/text())";

        public const string XPathContenttype = @"string(/comm/action/settings/contenttype/text())";

        public const string XPathMetadataitems = @"/comm/action/metadata/metadataitem";

        /// <summary>
        /// This path is relative, so it must be evaluated against one metadataitem node, not the
        /// whole document.
        /// </summary>
        public const string XPathMetadataitemType = @"string(type/text())";

        public const string XPathMetadataitemName = @"string(name/text())";

        public const string XPathMetadataitemValue = @"string(value/text())";

        public const string XPathFocusonload = @"string(/comm/action/focusonload/text())";
        #endregion
    }
}
