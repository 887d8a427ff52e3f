/*
 * Base for clone generation, which prepares a per-model folder tree under the output path and
 * moves the TV service database in and out of its zip. A derived class must set TizenModelData
 * before calling UpdatePathInformation, because every path built here uses ModelSoftWareName and
 * IsSatellite. UpdatePathInformation picks the update route (unzip the existing database) or the
 * insert route (copy the template tree); both routes set DynamicCloneOutputPath and
 * ChannelMapFilePath. ZipServiceDataBase then writes the hotel and, on satellite models, sat
 * databases back into the zip and deletes the extracted folder. Execute is the virtual entry point
 * for derived classes.
 */
using HotelBackend.Tizen.BLL.DataObject;
using HotelBackend.Tizen.Entity;
using OrganicBit.Zip;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// 
    /// </summary>
    public class TizenClone
    {
        #region Public Member
        /// <summary>
        /// 
        /// </summary>
        protected string CloneInputPath;
        /// <summary>
        /// 
        /// </summary>
        protected string CloneOuputPath;
        /// <summary>
        /// 
        /// </summary>
        protected string DynamicCloneOutputPath;
        /// <summary>
        /// 
        /// </summary>
        protected string ChannelMapFilePath;
        /// <summary>
        /// 
        /// </summary>
        private TizenModelInformation modelInfo = new TizenModelInformation();
        #endregion Public Member

        #region Constructor
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inputPath"></param>
        /// <param name="outputPath"></param>
        public TizenClone(string inputPath, string outputPath)
        {
            // The paths are stored as given and are not checked; a missing output directory simply
            // sends UpdatePathInformation down the insert route.
            CloneInputPath = inputPath;
            CloneOuputPath = outputPath;
        }
        #endregion Constructor

        #region Public Property
        /// <summary>
        /// 
        /// </summary>
        protected TizenModelInformation TizenModelData { get; set; }
        #endregion Public Property

        #region "Public Methods"
        /// <summary>
        /// Updates the clone path information depending on whether a previous clone exists
        /// </summary>
        protected void UpdatePathInformation()
        {
            try
            {
                string[] directoryPath = null;
                // When the output directory does not exist, the list stays null and the
                // first-clone branch runs.
                if (Directory.Exists(CloneOuputPath))
                    directoryPath = Directory.GetFiles(CloneOuputPath, "*", SearchOption.AllDirectories);

                // This is a substring test on full file paths, so any path containing "hotel",
                // "tvs-chms.zip" or "FactoryClone.dat", even in a folder name, selects the update
                // route.
                if (directoryPath != null && directoryPath.Any(d => d.Contains(TizenConstant.FactoryCloneDat) || d.Contains(TizenConstant.TvsChms) || d.Contains(TizenConstant.HotelDbs)))
                {
                    CloneUpdateOperationPath();
                }
                else
                {
                    ////chms or factory bin file not contained, means this is the first clone, so create database given by samsung
                    CloneInsertOperationPath();
                }
            }
            catch (TizenException te)
            {
                // The outer code is put in front of the inner message, giving a comma-separated
                // text that traces which step failed.
                throw new TizenException(ExceptionCode.UpdatePathInformation.ToString() + ',' + te.Message);
            }
            catch (Exception)
            {
                throw new TizenException(ExceptionCode.UpdatePathInformation.ToString());
            }
        }

        /// <summary>
        /// Generates Tizen Clone output.
        /// </summary>
        /// <returns>Zero for success and Failure otherwise.</returns>
        public virtual int Execute()
        {
            // The base class does nothing and reports success as 0; derived classes override this
            // method to do the real work.
            int iReturn = 0;
            return iReturn;
        }
        #endregion "Public Methods"

        #region Private/Internal Methods.

        /// <summary>
        /// Update the path information of the clone update operation
        /// </summary>
        private void CloneUpdateOperationPath()
        {
            try
            {
                // Unzipping comes first, so the extracted tvs-chms folder exists before the
                // satellite database is copied into it.
                UnZipServiceDatabase(CloneOuputPath);
                //For Satellite
                if (TizenModelData.IsSatellite)
                {
                    string sourcePath = TizenGlobalMember.ApplicationAssemblyPath + TizenConstant.SatelliteFileTemplate + TizenConstant.SatelliteDatabase;
                    // The template satellite database is copied only when none is present, so a
                    // satellite database already in the clone is kept.
                    if (!File.Exists(CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone + TizenConstant.ServiceDataBasePath + TizenConstant.SatelliteDatabase))
                        File.Copy(sourcePath, CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone + TizenConstant.ServiceDataBasePath + TizenConstant.SatelliteDatabase);
                }

                // For example, with output "out" and software name "M", this gives out/M/Clone.
                // The hotel path below becomes out/M/Clone/Clone/tvs-chms/tvs-chms/hotel, because
                // both Clone and ServiceDataBasePath start with a Clone segment.
                DynamicCloneOutputPath = CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone;
                ChannelMapFilePath = CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone + TizenConstant.ServiceDataBasePath + TizenConstant.HotelDataBase;
            }
            catch (TizenException te)
            {
                // TizenExceptions from the unzip step keep their message after this method's code;
                // any other failure carries only the code.
                throw new TizenException(ExceptionCode.CloneUpdateOperationPath.ToString() + ',' + te.Message);
            }
            catch (Exception)
            {
                throw new TizenException(ExceptionCode.CloneUpdateOperationPath.ToString());
            }
        }

        /// <summary>
        /// Update the path information of the clone insert operation
        /// </summary>
        private void CloneInsertOperationPath()
        {
            try
            {
                // TizenCloneTemplate selects TizenCloneTemplate when the year set in TizenConstant
                // is "2017", and TizenCloneTemplate2018 for any other year, including none.
                string sourcePath = TizenGlobalMember.ApplicationAssemblyPath + TizenConstant.TizenCloneTemplate;
                //To folder
                string destPath = CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName;
                if (!Directory.Exists(destPath)) 
                    Directory.CreateDirectory(destPath);

                // The template's folder tree is rebuilt under the destination by swapping the
                // template prefix for the destination path.
                foreach (string dirPath in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
                {
                    Directory.CreateDirectory(dirPath.Replace(sourcePath, destPath));
                }

                foreach (string filePath in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
                {
                    // Files that already exist are never overwritten, so data already in the clone
                    // stays when this method runs again, for instance from UnZipServiceDatabase.
                    if (!File.Exists(destPath + filePath.Substring(sourcePath.Length)))
                    {
                        File.Copy(filePath, destPath + filePath.Substring(sourcePath.Length));
                    }
                }

                //For Satellite
                if (TizenModelData.IsSatellite)
                {
                    string sourcePath1 = TizenGlobalMember.ApplicationAssemblyPath + TizenConstant.SatelliteFileTemplate + TizenConstant.SatelliteDatabase;
                    if (!File.Exists(CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone + TizenConstant.ServiceDataBasePath + TizenConstant.SatelliteDatabase))
                        File.Copy(sourcePath1, CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone + TizenConstant.ServiceDataBasePath + TizenConstant.SatelliteDatabase);
                }

                // This is the same folder the update route sets, out/M/Clone, so later steps need
                // not know which route ran.
                DynamicCloneOutputPath = destPath + TizenConstant.Clone;
                ChannelMapFilePath = CloneOuputPath + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone + TizenConstant.ServiceDataBasePath + TizenConstant.HotelDataBase;
            }
            catch
            {
                // Every failure, including a TizenException, collapses into this one code, and the
                // inner message is dropped.
                throw new TizenException(ExceptionCode.CloneInsertOperationPath.ToString());
            }
        }

        /// <summary>
        /// Creates Zip for the Service Clone
        /// </summary>
        /// <param name="path">path of the all the clone data</param>
        protected void ZipServiceDataBase(string path)
        {
            ZipArchive zipArchive = null;
            try
            {
                string rootPath = path + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone + TizenConstant.ServiceDataBaseZipPath;
                string serviceDBPath = path + TizenConstant.BackSlash + TizenModelData.ModelSoftWareName + TizenConstant.Clone + TizenConstant.ServiceDataBasePath;
                string hotelDataBasePath = serviceDBPath + TizenConstant.HotelDataBase;
                // The zip is found by file name anywhere under path, not at a fixed location.
                string[] strFiles = Directory.GetFiles(path, "*", System.IO.SearchOption.AllDirectories);

                string serviceDatabaseZipPath = TizenConstant.ServiceDataBaseZipPath;
                string serviceDatabasePath = TizenConstant.ServiceDataBasePath;
                // Only the last segments of the constants are compared: "tvs-chms.zip" for the
                // archive and "tvs-chms" for the folder name.
                serviceDatabaseZipPath = serviceDatabaseZipPath.Substring(serviceDatabaseZipPath.LastIndexOf(TizenConstant.BackSlash) + 1);
                serviceDatabasePath = serviceDatabasePath.Substring(serviceDatabasePath.LastIndexOf(TizenConstant.BackSlash) + 1);
                // Example: the file out/M/Clone/Clone/tvs-chms/tvs-chms.zip gives
                // serviceDataBasePath out/M/Clone/Clone/tvs-chms/tvs-chms, the folder
                // UnZipServiceDatabase extracted into.
                string serviceDatabaseZipFile = strFiles.Where(d => d.ToString().Substring(d.LastIndexOf(TizenConstant.BackSlash) + 1) == serviceDatabaseZipPath).FirstOrDefault();
                string serviceDataBasePath = string.Empty;
                if (serviceDatabaseZipFile != null)
                {
                    // If no zip is found, serviceDataBasePath stays empty and the database paths
                    // below reduce to the bare file-name constants.
                    serviceDataBasePath = serviceDatabaseZipFile.Substring(0, serviceDatabaseZipFile.LastIndexOf(TizenConstant.BackSlash) + 1) + serviceDatabasePath;
                }
                string hotelDBPath = serviceDataBasePath + TizenConstant.HotelDataBase;
                string hotelDataBaseFilePath = TizenGlobalMember.ApplicationAssemblyPath + TizenConstant.TizenCloneTemplate + TizenConstant.ServiceDataBasePath + TizenConstant.HotelDataBase;
                zipArchive = new ZipArchive(serviceDatabaseZipFile, FileAccess.ReadWrite);
                FileInfo fileInfo = new FileInfo(hotelDBPath);
                // A file longer than Int32.MaxValue bytes makes Int32.Parse throw; that error is
                // reported as the ZipServiceDataBase error.
                Int32 hFileSize = Int32.Parse(fileInfo.Length.ToString());
                Byte[] hBuff = new Byte[hFileSize];
                using (FileStream fs = File.OpenRead(hotelDBPath))
                {
                    Int32 iLength = fs.Read(hBuff, 0, hFileSize);
                    // The bytes read replace the archive entry named "hotel", which is where the
                    // edited hotel database goes back into the zip.
                    zipArchive[TizenConstant.HotelDbs].Write(hBuff, 0, iLength);
                }

                string satelliteDBPath = serviceDataBasePath + TizenConstant.SatelliteDatabase;

                //For Satellite
                if (TizenModelData.IsSatellite)
                {
                    FileInfo fileInfo2 = new FileInfo(satelliteDBPath);
                    Int32 sFileSize = Int32.Parse(fileInfo2.Length.ToString());
                    Byte[] sBuff = new Byte[sFileSize];
                    using (FileStream fs = File.OpenRead(satelliteDBPath))
                    {
                        Int32 iLength = fs.Read(sBuff, 0, sFileSize);
                        // The satellite database is written to the "sat" entry only for satellite
                        // models, matching the copy done on both path routes.
                        zipArchive["sat"].Write(sBuff, 0, iLength);
                    }
                }

                // Removing the extracted folder leaves only the zip, so the next update has to
                // unzip again through UnZipServiceDatabase.
                Directory.Delete(serviceDataBasePath, true);
            }
            catch
            {
                throw new TizenException(ExceptionCode.ZipServiceDataBase.ToString());
            }
            finally
            {
                if (zipArchive != null)
                {
                    // The archive is closed whether or not writing succeeded, so the zip file is
                    // released even when the method throws.
                    zipArchive.Close();
                }
            }
        }

        /// <summary>
        /// Creates Unzip for the Service Clone
        /// </summary>
        /// <param name="path">path of the all the clone data</param>
        protected void UnZipServiceDatabase(string path)
        {
            try
            {
                // The lookup of the zip and the folder name matches ZipServiceDataBase, so both
                // methods agree on where the extracted database lives.
                string[] strFiles = Directory.GetFiles(path, "*", System.IO.SearchOption.AllDirectories);

                string serviceDatabaseZipPath = TizenConstant.ServiceDataBaseZipPath;
                string serviceDatabasePath = TizenConstant.ServiceDataBasePath;
                serviceDatabaseZipPath = serviceDatabaseZipPath.Substring(serviceDatabaseZipPath.LastIndexOf(TizenConstant.BackSlash) + 1);
                serviceDatabasePath = serviceDatabasePath.Substring(serviceDatabasePath.LastIndexOf(TizenConstant.BackSlash) + 1);
                string serviceDatabaseZipFile = strFiles.Where(d => d.ToString().Substring(d.LastIndexOf(TizenConstant.BackSlash) + 1) == serviceDatabaseZipPath).FirstOrDefault();
                string serviceDataBasePath = string.Empty;
                if (serviceDatabaseZipFile != null)
                {
                    serviceDataBasePath = serviceDatabaseZipFile.Substring(0, serviceDatabaseZipFile.LastIndexOf(TizenConstant.BackSlash) + 1) + serviceDatabasePath;
                }
                string hotelDataBasePath = serviceDataBasePath + TizenConstant.HotelDataBase;
                string hotelDataBaseFilePath = TizenGlobalMember.ApplicationAssemblyPath + TizenConstant.TizenCloneTemplate + TizenConstant.ServiceDataBasePath + TizenConstant.HotelDataBase;
                // An old extracted folder is removed first, because ZipFile.ExtractToDirectory
                // fails when a file it would write already exists.
                if (Directory.Exists(serviceDataBasePath))
                {
                    Directory.Delete(serviceDataBasePath, true);
                }
                // With no zip found the name is null, File.Exists returns false, and nothing is
                // extracted.
                if (File.Exists(serviceDatabaseZipFile))
                {
                    ZipFile.ExtractToDirectory(serviceDatabaseZipFile, serviceDataBasePath);
                }

                if (!Directory.Exists(serviceDataBasePath))
                {
                    // If there was nothing to extract, the template tree is copied in instead.
                    // This also sets the two path fields, which CloneUpdateOperationPath then sets
                    // again after this method returns.
                    CloneInsertOperationPath();
                }

                if (!File.Exists(hotelDataBasePath))
                {
                    // The extracted database may lack a hotel file, so the template copy is placed
                    // there. ChannelMapFilePath then always points to an existing file.
                    File.Copy(hotelDataBaseFilePath, serviceDataBasePath + TizenConstant.HotelDataBase);
                }
            }
            catch (TizenException te)
            {
                throw new TizenException(ExceptionCode.UnZipServiceDataBase.ToString() + ',' + te.Message);
            }
            catch (Exception)
            {
                throw new TizenException(ExceptionCode.UnZipServiceDataBase.ToString());
            }
        }
        #endregion Private/Internal Methods.
    }
}
