// Stand-in for the PDF-XChange PRO SDK functions (PDFXCp.XCPro35_Defs) that the code calls, doing the work with PDFsharp (PdfPig for text, BouncyCastle for signature time stamps).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFXCp
{
    public class XCPro35_Defs
    {
        public const string g_RegKey = "";
        public const string g_DevCode = "";

        public const int ErrInvalidArg = unchecked((int)0x82080001);
        public const int ErrNotImpl = unchecked((int)0x820804B0);
        public const int ErrDocNotRead = unchecked((int)0x82082710);
        public const int ErrWrongPage = unchecked((int)0x82082711);
        public const int ErrNoBookmarks = unchecked((int)0x82082715);
        public const int ErrBMNotPresent = unchecked((int)0x82082717);
        public const int ErrInvalidImage = unchecked((int)0x8208271D);
        public const int ErrWatermark = unchecked((int)0x8208271E);
        public const int ErrFileFormat = unchecked((int)0x820F0002);
        public const int ErrWrongPassword = unchecked((int)0x820F27AA);
        public const int ErrDocEncrypted = unchecked((int)0x820F27AD);
        public const int ErrWrite = unchecked((int)0x820F0011);

        public enum PXC_SpecVersion { pxc_Undef = 0, pxc_V14 = 14, pxc_V15 = 15 }
        public enum PXCp_CreationDisposition { pcdCreateNew = 1, pcdOverwrite = 2, PXCp_Overwrite = 2, PXCp_CreationDisposition_Overwrite = 2 }
        public enum PXCp_OutlinePos { opxLastChild = 2, opxPrev = 3 }
        public enum PXC_StdInfoField { sifTitle, sifSubject, sifAuthor, sifKeywords, sifCreator }
        public enum PXC_OutlineDestination { odtPageXYZ = 1 }
        [Flags] public enum PXCp_BookmarkInfoMask { bmkimDest = 1, bmkimTitle = 2 }
        public enum PXP_TE_TextComposeMethod { PXP_TE_TCM_ByCursorPositionUsingTJ = 1 }
        public enum PXP_TE_AddSpaces { PXP_TE_AS_UseByTJPositions = 1 }
        public enum PXC_WaterType { PXC_Water_Text = 0, PXC_Water_Image = 1 }
        public enum PXC_WaterPlaceType { PXC_Water_Both = 0 }
        public enum PXC_WaterPlaceOrder { PXC_Water_OnTop = 0, PXC_Water_UnderText = 1 }
        public enum PXC_TextRenderingMode { PXC_TRM_Fill = 0 }
        public enum PXC_TextAlign { PXC_TXTA_HLeft = 0, PXC_TXTA_HCenter = 1, PXC_TXTA_HRight = 2, PXC_TXTA_VTop = 0, PXC_TXTA_VBottom = 8 }
        public enum PXC_PageBox { PXC_Page_Media = 0 }

        [StructLayout(LayoutKind.Sequential)] public struct PXC_RectF { public double left, right, top, bottom; }
        [StructLayout(LayoutKind.Sequential)] public struct PXCp_BMDestination { public PXC_OutlineDestination DestType; public int PageNumber; }
        [StructLayout(LayoutKind.Sequential)] public struct PXCp_BMInfo { public int cbSize; public uint Mask; public IntPtr TitleW; public int LengthOfTitle; public PXCp_BMDestination Destination; }
        [StructLayout(LayoutKind.Sequential)] public struct PXCp_CopyPageRange { public int StartPage, EndPage, InsertBefore, Reserved; }
        [StructLayout(LayoutKind.Sequential)] public struct PXP_TETextComposeOptions { public PXP_TE_TextComposeMethod ComposeMethod; public PXP_TE_AddSpaces AddSpaces; }
        [StructLayout(LayoutKind.Sequential)]
        public struct PXC_Watermark
        {
            public int m_Size; public int m_Opacity; public PXC_WaterType m_Type; public double m_Angle;
            public PXC_WaterPlaceType m_PlaceType; public PXC_WaterPlaceOrder m_PlaceOrder;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public short[] m_FontName;
            public double m_FontSize; public PXC_TextRenderingMode m_Mode; public double m_LineWidth;
            public int m_FColor, m_bItalic, m_FontWeight, m_Align; public double m_XOffset, m_YOffset;
            public int m_NumRanges; public IntPtr m_Range;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public short[] m_Text;
            public double m_Width, m_Height;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)] public short[] m_FileName;
        }

        class Doc
        {
            public PdfDocument Pdf = new PdfDocument();
            public string Path, Password;
            public bool Pending, Secure;
            public Uri Tsa;
            public string TsaUser, TsaPassword;
            public List<PdfOutline> Items = new List<PdfOutline>();
            public List<IntPtr> Texts = new List<IntPtr>();
        }

        // Under Mono on Linux PDFsharp finds no system fonts itself; fontconfig picks the file for a family and style.
        class FontConfigResolver : PdfSharp.Fonts.IFontResolver
        {
            public PdfSharp.Fonts.FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                return new PdfSharp.Fonts.FontResolverInfo(familyName.Replace("\"", "") + (bold ? ":bold" : "") + (italic ? ":italic" : ""));
            }

            public byte[] GetFont(string faceName)
            {
                var start = new System.Diagnostics.ProcessStartInfo("fc-match", "-f %{file} \"" + faceName + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                using (var p = System.Diagnostics.Process.Start(start)) return File.ReadAllBytes(p.StandardOutput.ReadToEnd());
            }
        }

        static XCPro35_Defs()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix && PdfSharp.Fonts.GlobalFontSettings.FontResolver == null) PdfSharp.Fonts.GlobalFontSettings.FontResolver = new FontConfigResolver();
        }

        static readonly Dictionary<int, Doc> docs = new Dictionary<int, Doc>();
        static int lastHandle;

        static Doc Get(int handle) { lock (docs) return docs.TryGetValue(handle, out Doc d) ? d : null; }

        internal static int Add(PdfDocument pdf)
        {
            lock (docs) { docs[++lastHandle] = new Doc { Pdf = pdf }; return lastHandle; }
        }

        /// <summary>
        /// regKey and devCode are ignored here, so any key is accepted. The SDK checks them to
        /// unlock licensed use.
        /// </summary>
        public static int iPXCp_Init(out int handle, string regKey, string devCode)
        {
            handle = Add(new PdfDocument());
            return 0;
        }

        public static int iPXCp_Delete(int handle)
        {
            Doc d = Get(handle);
            if (d == null) return ErrInvalidArg;
            foreach (IntPtr p in d.Texts) Marshal.FreeHGlobal(p);
            lock (docs) docs.Remove(handle);
            return 0;
        }

        public static int iPXCp_ReadDocumentW(int handle, string fileName, int flags)
        {
            Doc d = Get(handle);
            if (d == null) return ErrInvalidArg;
            if (!File.Exists(fileName)) return ErrFileFormat;
            d.Path = fileName;
            if (System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(fileName)).Contains("/Encrypt")) { d.Pending = true; return ErrDocEncrypted; }
            try { d.Pdf = PdfReader.Open(fileName, PdfDocumentOpenMode.Modify); }
            catch (Exception) { return ErrFileFormat; }
            return 0;
        }

        // 0 = wrong password, 1 = user password, 2 = owner password.
        public static int iPXCp_CheckPassword(int handle, byte[] password, int length)
        {
            Doc d = Get(handle);
            if (d == null || d.Path == null) return ErrDocNotRead;
            string pwd = new string(password.Take(length).Select(b => (char)b).ToArray());
            PdfDocument pdf;
            int result = 2;
            try { pdf = PdfReader.Open(d.Path, pwd, PdfDocumentOpenMode.Modify); }
            catch (Exception)
            {
                try { pdf = PdfReader.Open(d.Path, pwd, PdfDocumentOpenMode.Import); result = 1; }
                catch (Exception) { return 0; }
            }
            if (d.Pending) { d.Pdf = pdf; d.Password = pwd; }
            return result;
        }

        public static int iPXCp_FinishReadDocument(int handle, int flags)
        {
            Doc d = Get(handle);
            if (d == null || d.Password == null) return ErrWrongPassword;
            d.Pending = false;
            return 0;
        }

        public static int iPXCp_WriteDocumentW(int handle, string fileName, PXCp_CreationDisposition disposition, int flags)
        {
            Doc d = Get(handle);
            if (d == null || d.Pending) return ErrDocNotRead;
            if (disposition == PXCp_CreationDisposition.pcdCreateNew && File.Exists(fileName)) return ErrWrite;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    d.Pdf.Save(ms, false);
                    File.WriteAllBytes(fileName, ms.ToArray());
                }
                return 0;
            }
            catch (Exception) { return ErrWrite; }
        }

        public static int iPXCp_GetPagesCount(int handle, out int count)
        {
            Doc d = Get(handle);
            count = d == null || d.Pending ? 0 : d.Pdf.PageCount;
            return d == null || d.Pending ? ErrDocNotRead : 0;
        }

        public static int iPXCp_SetSpecVersion(int handle, PXC_SpecVersion version)
        {
            Doc d = Get(handle);
            if (d == null) return ErrInvalidArg;
            d.Pdf.Version = (int)version;
            return 0;
        }

        public static int iPXCp_SetDocumentInfoW(int handle, PXC_StdInfoField field, string value)
        {
            Doc d = Get(handle);
            if (d == null || d.Pending) return ErrDocNotRead;
            PdfDocumentInformation info = d.Pdf.Info;
            switch (field)
            {
                case PXC_StdInfoField.sifTitle: info.Title = value; break;
                case PXC_StdInfoField.sifSubject: info.Subject = value; break;
                case PXC_StdInfoField.sifAuthor: info.Author = value; break;
                case PXC_StdInfoField.sifKeywords: info.Keywords = value; break;
                default: info.Creator = value; break;
            }
            return 0;
        }

        public static int iPXCp_EnableSecurity(int handle, bool enable, string userPassword, string ownerPassword)
        {
            Doc d = Get(handle);
            if (d == null || d.Pending) return ErrDocNotRead;
            d.Secure = enable;
            if (!enable) return 0;
            d.Pdf.SecuritySettings.UserPassword = userPassword ?? "";
            d.Pdf.SecuritySettings.OwnerPassword = string.IsNullOrEmpty(ownerPassword) ? userPassword : ownerPassword;
            return 0;
        }

        // keyLength is the key size in bits (40 or 128); permissions holds the PDF permission bits. Without security enabled nothing is set.
        public static int iPXCp_SetPermissions(int handle, int keyLength, int permissions)
        {
            Doc d = Get(handle);
            if (d == null || d.Pending) return ErrDocNotRead;
            if (!d.Secure) return 0;
            var s = d.Pdf.SecuritySettings;
            if (keyLength <= 40) d.Pdf.SecurityHandler.SetEncryptionToV1(); else d.Pdf.SecurityHandler.SetEncryptionToV2With128Bits();
            // Only the print, modify, extract and annotate bits are read here, and other
            // permission bits are dropped. The SDK applies the whole mask it is given.
            s.PermitPrint = (permissions & 0x4) != 0;
            s.PermitModifyDocument = (permissions & 0x8) != 0;
            s.PermitExtractContent = (permissions & 0x10) != 0;
            s.PermitAnnotations = (permissions & 0x20) != 0;
            return 0;
        }

        // PDFsharp's signer takes no time-stamp server under .NET Framework, so the token is fetched here (RFC 3161) and added to the signature.
        class TimeStampSigner : PdfSharp.Pdf.Signatures.IDigitalSigner
        {
            public PdfSharp.Pdf.Signatures.IDigitalSigner Inner;
            public Doc Doc;

            public string CertificateName => Inner.CertificateName;

            public async System.Threading.Tasks.Task<int> GetSignatureSizeAsync() => (await GetSignatureAsync(new MemoryStream(new byte[1]))).Length + 10;

            public async System.Threading.Tasks.Task<byte[]> GetSignatureAsync(Stream stream)
            {
                var cms = new Org.BouncyCastle.Cms.CmsSignedData(await Inner.GetSignatureAsync(stream));
                var signer = cms.GetSignerInfos().GetSigners().First();
                var request = new Org.BouncyCastle.Tsp.TimeStampRequestGenerator();
                request.SetCertReq(true);
                var query = request.Generate(Org.BouncyCastle.Tsp.TspAlgorithms.Sha256, System.Security.Cryptography.SHA256.Create().ComputeHash(signer.GetSignature()), Org.BouncyCastle.Math.BigInteger.ValueOf(DateTime.Now.Ticks));
                byte[] reply;
                using (var web = new System.Net.WebClient())
                {
                    web.Headers[System.Net.HttpRequestHeader.ContentType] = "application/timestamp-query";
                    if (!string.IsNullOrEmpty(Doc.TsaUser)) web.Credentials = new System.Net.NetworkCredential(Doc.TsaUser, Doc.TsaPassword);
                    reply = await web.UploadDataTaskAsync(Doc.Tsa, query.GetEncoded());
                }
                var response = new Org.BouncyCastle.Tsp.TimeStampResponse(reply);
                response.Validate(query);
                if (response.TimeStampToken == null) throw new InvalidOperationException(response.GetStatusString());
                var token = new Org.BouncyCastle.Asn1.Cms.Attribute(Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers.IdAASignatureTimeStampToken, new Org.BouncyCastle.Asn1.DerSet(Org.BouncyCastle.Asn1.Asn1Object.FromByteArray(response.TimeStampToken.GetEncoded())));
                signer = Org.BouncyCastle.Cms.SignerInformation.ReplaceUnsignedAttributes(signer, new Org.BouncyCastle.Asn1.Cms.AttributeTable(new Org.BouncyCastle.Asn1.Asn1EncodableVector(token)));
                return Org.BouncyCastle.Cms.CmsSignedData.ReplaceSigners(cms, new Org.BouncyCastle.Cms.SignerInformationStore(signer)).GetEncoded();
            }
        }

        public static int iPXCp_SetTSAServerW(int handle, string server, string user, string password)
        {
            Doc d = Get(handle);
            if (d == null || !Uri.TryCreate(server, UriKind.Absolute, out Uri uri)) return ErrInvalidArg;
            d.Tsa = uri; d.TsaUser = user; d.TsaPassword = password;
            return 0;
        }

        // The signature is made when the document is next written; an empty rectangle gives an invisible signature.
        public static int iPXCp_SignDocumentUsingPFXW(int handle, string pfxFile, string password, int flags, ref PXC_RectF rect, string name, string location, string reason, string contact, int page)
        {
            Doc d = Get(handle);
            if (d == null || d.Pending) return ErrDocNotRead;
            if (page < 0 || page >= d.Pdf.PageCount) return ErrWrongPage;
            System.Security.Cryptography.X509Certificates.X509Certificate2 cert;
            try { cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(pfxFile, password); }
            catch (Exception) { return ErrInvalidArg; }
            if (!cert.HasPrivateKey) return ErrInvalidArg;
            PdfSharp.Pdf.Signatures.IDigitalSigner signer = new PdfSharp.Pdf.Signatures.PdfSharpDefaultSigner(cert, PdfSharp.Pdf.Signatures.PdfMessageDigestType.SHA256);
            PdfSharp.Pdf.Signatures.DigitalSignatureHandler.ForDocument(d.Pdf, d.Tsa == null ? signer : new TimeStampSigner { Inner = signer, Doc = d },
                new PdfSharp.Pdf.Signatures.DigitalSignatureOptions { ContactInfo = contact, Location = location, Reason = reason, PageIndex = page, Rectangle = new XRect(rect.left, rect.bottom, rect.right - rect.left, rect.top - rect.bottom) });
            return 0;
        }

        public static int iPXCp_InsertPagesTo(int source, int destination, PXCp_CopyPageRange[] ranges, int count, int flags)
        {
            Doc s = Get(source), d = Get(destination);
            if (s == null || d == null || s.Path == null || s.Pending) return ErrDocNotRead;
            PdfDocument import = PdfReader.Open(s.Path, s.Password ?? "", PdfDocumentOpenMode.Import);
            for (int r = 0; r < count; r++)
            {
                PXCp_CopyPageRange range = ranges[r];
                if (range.StartPage < 0 || range.EndPage >= import.PageCount || range.StartPage > range.EndPage) return ErrWrongPage;
                int at = range.InsertBefore;
                for (int p = range.StartPage; p <= range.EndPage; p++)
                {
                    if (at < 0 || at >= d.Pdf.PageCount) d.Pdf.AddPage(import.Pages[p]);
                    else d.Pdf.InsertPage(at++, import.Pages[p]);
                }
            }
            return 0;
        }

        public static int iPXCp_RemovePage(int handle, int page)
        {
            Doc d = Get(handle);
            if (d == null || page < 0 || page >= d.Pdf.PageCount) return ErrWrongPage;
            d.Pdf.Pages.RemoveAt(page);
            return 0;
        }

        public static int iPXCp_PageGetRotate(int handle, int page, out int rotation)
        {
            Doc d = Get(handle);
            rotation = 0;
            if (d == null || page < 0 || page >= d.Pdf.PageCount) return ErrWrongPage;
            rotation = d.Pdf.Pages[page].Rotate;
            return 0;
        }

        public static int iPXCp_PageSetRotate(int handle, int page, int rotation)
        {
            Doc d = Get(handle);
            if (d == null || page < 0 || page >= d.Pdf.PageCount) return ErrWrongPage;
            d.Pdf.Pages[page].Rotate = rotation;
            return 0;
        }

        public static int iPXCp_PageGetBox(int handle, int page, PXC_PageBox box, out PXC_RectF rect)
        {
            Doc d = Get(handle);
            rect = new PXC_RectF();
            if (d == null || page < 0 || page >= d.Pdf.PageCount) return ErrWrongPage;
            PdfRectangle media = d.Pdf.Pages[page].MediaBox;
            rect.left = media.X1; rect.bottom = media.Y1; rect.right = media.X2; rect.top = media.Y2;
            return 0;
        }

        // Outline items: 0 stands for no item; the root is the document's outline collection.
        static int ItemHandle(Doc d, PdfOutline item)
        {
            if (item == null) return 0;
            int i = d.Items.IndexOf(item);
            if (i < 0) { d.Items.Add(item); i = d.Items.Count - 1; }
            return i + 2;
        }

        static PdfOutlineCollection Children(Doc d, int item)
        {
            if (item == 1) return d.Pdf.Outlines;
            return item >= 2 && item - 2 < d.Items.Count ? d.Items[item - 2].Outlines : null;
        }

        public static int iPXCp_GetRootBMItem(int handle, out int root)
        {
            Doc d = Get(handle);
            root = d != null && !d.Pending && d.Pdf.Outlines.Count > 0 ? 1 : 0;
            return root == 0 ? ErrNoBookmarks : 0;
        }

        public static int iPXCp_BMGetItem(int handle, int item, PXCp_OutlinePos position, out int result)
        {
            result = 0;
            Doc d = Get(handle);
            if (d == null || item < 1) return ErrBMNotPresent;
            PdfOutlineCollection children = Children(d, item);
            PdfOutline self = item >= 2 && item - 2 < d.Items.Count ? d.Items[item - 2] : null;
            PdfOutlineCollection siblings = self == null ? null : self.Parent == null ? d.Pdf.Outlines : self.Parent.Outlines;
            int index = siblings == null ? -1 : siblings.ToList().IndexOf(self);
            switch (position)
            {
                case PXCp_OutlinePos.opxLastChild: if (children != null && children.Count > 0) result = ItemHandle(d, children[children.Count - 1]); break;
                case PXCp_OutlinePos.opxPrev: if (index > 0) result = ItemHandle(d, siblings[index - 1]); break;
            }
            return result == 0 ? ErrBMNotPresent : 0;
        }

        public static int iPXCp_BMDeleteAllItems(int handle)
        {
            Doc d = Get(handle);
            if (d == null || d.Pending) return ErrDocNotRead;
            d.Pdf.Outlines.Clear();
            d.Items.Clear();
            return 0;
        }

        // position 4 inserts as the first child of item (0 or 1 = top level), any other as the last child.
        public static int iPXCp_BMInsertItem(int handle, int item, int position, out int newItem, ref PXCp_BMInfo info)
        {
            newItem = 0;
            Doc d = Get(handle);
            if (d == null || d.Pending) return ErrDocNotRead;
            PdfOutlineCollection parent = Children(d, item <= 1 ? 1 : item);
            if (parent == null) return ErrBMNotPresent;
            string title = (info.Mask & (uint)PXCp_BookmarkInfoMask.bmkimTitle) != 0 ? Marshal.PtrToStringUni(info.TitleW) : "";
            PdfOutline outline = new PdfOutline { Title = title };
            if ((info.Mask & (uint)PXCp_BookmarkInfoMask.bmkimDest) != 0)
            {
                if (info.Destination.PageNumber < 0 || info.Destination.PageNumber >= d.Pdf.PageCount) return ErrWrongPage;
                outline.DestinationPage = d.Pdf.Pages[info.Destination.PageNumber];
            }
            if (position == 4 && parent.Count > 0) parent.Insert(0, outline); else parent.Add(outline);
            newItem = ItemHandle(d, outline);
            return 0;
        }

        public static int iPXCp_ET_Prepare(int handle) { return Get(handle) == null ? ErrDocNotRead : 0; }

        public static int iPXCp_ET_GetCurrentComposeParams(int handle, out PXP_TETextComposeOptions options)
        {
            // The options come back zeroed, not as the current settings the SDK reports. So
            // ComposeMethod is 0, which no member of the enum names.
            options = new PXP_TETextComposeOptions();
            return Get(handle) == null ? ErrDocNotRead : 0;
        }

        // The text is handed back in memory that iPXCp_ET_Finish (or iPXCp_Delete) frees.
        public static int iPXCp_ET_GetPageContentAsTextW(int handle, int page, ref PXP_TETextComposeOptions options, out IntPtr text, ref int length)
        {
            text = IntPtr.Zero;
            Doc d = Get(handle);
            if (d == null || d.Path == null) return ErrDocNotRead;
            using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(d.Path, new UglyToad.PdfPig.ParsingOptions { Password = d.Password ?? "" }))
            {
                if (page < 0 || page >= doc.NumberOfPages) return ErrWrongPage;
                // The compose options are ignored here: words are joined by single spaces with no
                // line breaks. The SDK composes the text as the options ask.
                string s = string.Join(" ", doc.GetPage(page + 1).GetWords().Select(w => w.Text));
                text = Marshal.StringToHGlobalAuto(s);
                d.Texts.Add(text);
                length = s.Length;
            }
            return 0;
        }

        public static int iPXCp_ET_Finish(int handle)
        {
            Doc d = Get(handle);
            if (d == null) return ErrDocNotRead;
            foreach (IntPtr p in d.Texts) Marshal.FreeHGlobal(p);
            d.Texts.Clear();
            return 0;
        }

        public static int iPXCp_AddWatermark(int handle, ref PXC_Watermark watermark)
        {
            Doc d = Get(handle);
            if (d == null || d.Pending) return ErrDocNotRead;
            List<int> pages = new List<int>();
            if (watermark.m_NumRanges > 0 && watermark.m_Range != IntPtr.Zero)
            {
                int[] range = new int[watermark.m_NumRanges * 2];
                Marshal.Copy(watermark.m_Range, range, 0, range.Length);
                for (int i = 0; i < range.Length; i += 2)
                    for (int p = range[i]; p <= range[i + 1] && p < d.Pdf.PageCount; p++) pages.Add(p);
            }
            else pages.AddRange(Enumerable.Range(0, d.Pdf.PageCount));
            try
            {
                foreach (int p in pages)
                {
                    PdfPage page = d.Pdf.Pages[p];
                    // Opacity, angle, colour, rendering mode and line width are ignored here, and
                    // text is always black. The SDK draws the watermark with them.
                    var order = watermark.m_PlaceOrder == PXC_WaterPlaceOrder.PXC_Water_UnderText ? XGraphicsPdfPageOptions.Prepend : XGraphicsPdfPageOptions.Append;
                    using (XGraphics gfx = XGraphics.FromPdfPage(page, order))
                    {
                        if (watermark.m_Type == PXC_WaterType.PXC_Water_Image)
                        {
                            using (XImage image = LoadImage(ShortArrToString(watermark.m_FileName)))
                                gfx.DrawImage(image, 0, 0, watermark.m_Width > 0 ? watermark.m_Width : page.Width.Point, watermark.m_Height > 0 ? watermark.m_Height : page.Height.Point);
                        }
                        else
                        {
                            XFont font = new XFont(ShortArrToString(watermark.m_FontName), watermark.m_FontSize, (watermark.m_FontWeight >= 700 ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (watermark.m_bItalic != 0 ? XFontStyleEx.Italic : XFontStyleEx.Regular));
                            string text = ShortArrToString(watermark.m_Text);
                            double w = gfx.MeasureString(text, font).Width, free = page.Width.Point - w;
                            double x = (watermark.m_Align & 3) == 1 ? free / 2 + watermark.m_XOffset : (watermark.m_Align & 3) == 2 ? free + watermark.m_XOffset : watermark.m_XOffset;
                            double y = (watermark.m_Align & 8) != 0 ? page.Height.Point + watermark.m_YOffset : watermark.m_YOffset + font.Size;
                            gfx.DrawString(text, font, XBrushes.Black, x, y);
                        }
                    }
                }
            }
            catch (Exception) { return ErrWatermark; }
            return 0;
        }

        internal static XImage LoadImage(string fileName)
        {
            using (Bitmap image = new Bitmap(fileName))
                return ToXImage(image);
        }

        internal static XImage ToXImage(Image image)
        {
            MemoryStream ms = new MemoryStream();
            using (Bitmap copy = new Bitmap(image)) copy.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Position = 0;
            return XImage.FromStream(ms);
        }

        static string ShortArrToString(short[] arr)
        {
            return arr == null ? "" : new string(arr.TakeWhile(c => c != 0).Select(c => (char)c).ToArray());
        }

        public static void StringToShortArr(string text, short[] arr)
        {
            int n = Math.Min(text.Length, arr.Length - 1);
            for (int i = 0; i < n; i++) arr[i] = (short)text[i];
            arr[n] = 0;
        }
    }
}
