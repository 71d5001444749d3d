/*
 * Finds image acquisition drivers through the service locator, lists the devices they report, and
 * turns the images acquired from one device into a single PDF in the temporary working directory.
 * GetCompatibleDevices refreshes the shared imageAcquirers list, disposing the previous drivers.
 * AcquireDocument later looks up the device's driver in that same list, so the device must come
 * from a listing made on the same instance. The work inside each public method runs through
 * ExceptionHandler.Execute.
 */
namespace Dalmevel.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Dalmevel.DataModel.Enums;
    using Dalmevel.DataModel.Interfaces;
    using Dalmevel.Exceptions;
    using Dalmevel.Exceptions.ExceptionTypes;
    using Dalmevel.Utilities;
    using System.IO;
    using Unity;

    [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP0100:AdvancedNamingRules", Justification = "Reviewed.")]
    public class ScanController : Controller
    {
        /// <summary>
        /// Filled only by GetImageAcquirers, which GetCompatibleDevices calls; AcquireDocument
        /// reads this list without refilling it.
        /// </summary>
        private Collection<IImageAcquirer> imageAcquirers = new Collection<IImageAcquirer>();

        public ScanController(IClassFactory classFactory)
            : base(classFactory)
        {
            Logger.LogMethodStart();
        }

        public Collection<IImageDevice> GetCompatibleDevices()
        {
            Logger.LogMethodStart();
            var imageDevices = new Collection<DataModel.Interfaces.IImageDevice>();

            ExceptionHandler.Execute(() =>
                {
                    // Each call disposes and replaces the driver list, so devices returned by an
                    // earlier call belong to drivers that are no longer in it.
                    this.GetImageAcquirers();
                    foreach (IImageAcquirer imageAcquirer in this.imageAcquirers)
                    {
                        Collection<IImageDevice> devices = imageAcquirer.GetCompatibleDevices();
                        foreach (IImageDevice device in devices)
                        {
                            imageDevices.Add(device);
                        }
                    }
                });

            // Devices gathered before a driver failed are still in the collection when the method
            // returns here.
            return imageDevices;
        }

        public string AcquireDocument(DataModel.Interfaces.IImageDevice imageDevice, ITemporaryFileManager temporaryFileManager)
        {
            Logger.LogMethodStart();
            if (null == temporaryFileManager)
            {
                throw new ArgumentNullException("temporaryFileManager");
            }

            if (null == imageDevice)
            {
                throw new ArgumentNullException("imageDevice");
            }

            string desiredFileName = string.Empty;
            Logger.Log(LogLevels.Info, "Aquiring images using device: {0}", imageDevice.Name);
            ExceptionHandler.Execute(
                () =>
                {
                    // Single requires exactly one driver in the current list with the device's
                    // ImageAcquirerId; no match, or several matches, throw
                    // InvalidOperationException inside the handler.
                    IImageAcquirer acquirer = (from IImageAcquirer imgAcquirer in this.imageAcquirers where imgAcquirer.Id == imageDevice.ImageAcquirerId select imgAcquirer).Single();
                    Collection<string> allImageFileNames = acquirer.AcquireImages(imageDevice, temporaryFileManager);
                    // When no images come back, no PDF is written and the method returns an empty
                    // string.
                    if (null == allImageFileNames || allImageFileNames.Count == 0)
                    {
                        desiredFileName = string.Empty;
                        return;
                    }

                    // The file name is the local time as four-digit year, then two-digit month,
                    // day, an underscore, hour, minute and second, plus ".pdf". Two acquisitions
                    // within the same second produce the same name.
                    desiredFileName = string.Format(
                                        "{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}.pdf",
                                        DateTime.Now.Year,
                                        DateTime.Now.Month,
                                        DateTime.Now.Day,
                                        DateTime.Now.Hour,
                                        DateTime.Now.Minute,
                                        DateTime.Now.Second);

                    desiredFileName = Path.Combine(temporaryFileManager.WorkingDirectory, desiredFileName);
                    // The writer comes from the registration named "PDF" and is disposed when the
                    // block ends, after Save.
                    using (IFileCreator fileCreator = ServiceLocator.Current.Resolve<IFileCreator>("PDF"))
                    {
                        fileCreator.Create();
                        foreach (string imageFile in allImageFileNames)
                        {
                            // Pages are appended in the order the driver returned the image files.
                            fileCreator.AppendPage(imageFile);
                        }

                        fileCreator.Save(desiredFileName);
                    }
                });

            return desiredFileName;
        }

        private void GetImageAcquirers()
        {
            // Drivers from the previous call are disposed before the list is cleared.
            foreach (IImageAcquirer imageAcquirer in this.imageAcquirers)
            {
                imageAcquirer.Dispose();
            }

            this.imageAcquirers.Clear();

            ExceptionHandler.Execute(
                () =>
                    {
                        IEnumerable<IImageAcquirer> acqDrivers = ServiceLocator.Current.ResolveAll<IImageAcquirer>();
                        foreach (IImageAcquirer driver in acqDrivers)
                        {
                            this.imageAcquirers.Add(driver);
                        }
                    },
                (exception, exceptionContext) => { },
                exception =>
                {
                    // A DataAccessException at the root of the chain empties the list, so no
                    // partly resolved drivers remain, and the filter returns true; any other
                    // exception returns false.
                    if (exception.GetBaseException() is DataAccessException)
                    {
                        this.imageAcquirers.Clear();
                        return true;
                    }

                    return false;
                });
        }
    }
}
