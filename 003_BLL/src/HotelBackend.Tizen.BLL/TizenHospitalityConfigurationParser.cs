/*
 * Builds the hospitality menu settings for a TV model from its XML configuration file and a
 * caller-supplied list of factory items. ReadTizenHospitalityConfig finds the file named by
 * ModelConfiguration in the TizenConfiguration folder and turns each non-interactive child of a
 * Factory element into a menu entry keyed by SpecialId. UpdateHospitalityMenuList then fills each
 * entry's SelectedValue from the factory list and removes entries that got no value. The
 * HospitalityMenuList field carries state between these steps and is what the read returns;
 * UpdateSecurityPassword also edits it in place, so it depends on a read having filled it. Errors
 * surface as TizenException carrying a numeric message code as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using HotelBackend.Tizen.Entity;

namespace HotelBackend.Tizen.BLL
{
    public class TizenHospitalityConfigurationParser
    {
        #region Private Variables
        private TizenModelInformation ModelInformation { get; set; }
        private List<TizenHospitalityMenu> TizenHospitalityFactoryItemCollection { get; set; }
        private string InputPath { get; set; }
        private uint[] specialIDUpdation = new uint[] { 494, 595, 274, 268, 746, 748, 373, 427, 516,
                                                        517, 650, 749, 670, 672, 674 };
        private string modelNameNull = "Model name is null";

        private string factoryAttributeMode = "mode";
        private string interactiveString = "INTERACTIVE";
        private string elementFactory = "Factory";
        private string attributeID = "id";
        private string[] SmartModelsSWName2016 = { "T-N14UKAKUCB", "T-N14UKDEUCB", "T-M14HKAKUCB", "T-M14HKDEUCB", "T-M14HKDCNCB" };
        private string[] NonSmartModelsSWName2016 = { "T-NT16MDEUCB", "T-NT16LAKUCB", "T-NT16LDEUCB", "T-N14LKIBRCB" };
        #endregion Private Variables

        /// <summary>
        /// Result list shared by the parse and update steps; it is replaced wholesale for each
        /// Factory element found.
        /// </summary>
        private List<TizenHospitalityMenu> HospitalityMenuList = new List<TizenHospitalityMenu>();

        #region Constructor
        public TizenHospitalityConfigurationParser(TizenModelInformation modelInformation, List<TizenHospitalityMenu> tizenHospitalityFactoryItemCollection, string inputPath)
        {
            ModelInformation = modelInformation;
            TizenHospitalityFactoryItemCollection = tizenHospitalityFactoryItemCollection;
            InputPath = inputPath;
        }
        #endregion Constructor

        #region Public Method
        public List<TizenHospitalityMenu> ReadTizenHospitalityConfig()
        {
            try
            {
                XmlDocument xmlDocumentObject = new XmlDocument();

                // ReadModelInfo in TizenModelInfoParser assigns ModelName only when it finds a
                // matching item, so a null here means no lookup result was stored; the file name
                // itself comes from ModelConfiguration.
                if (ModelInformation.ModelName == null) throw new TizenException(modelNameNull);

                //Create hospitality xml file path
                string tizenConfigFilePath = TizenGlobalMember.ApplicationAssemblyPath + TizenConstant.OsPath("\\TizenConfiguration\\") + ModelInformation.ModelConfiguration + ".xml";

                //If xml file not exists then show error
                if (!File.Exists(tizenConfigFilePath)) throw new TizenException(((int)TizenConstant.Messages.XMLConfigNotExists).ToString());

                //Load hospitality xml file
                xmlDocumentObject.Load(tizenConfigFilePath);

                XmlNode nodeRoot = xmlDocumentObject.DocumentElement;
                XmlNodeList listComponents = nodeRoot.ChildNodes;

                // Only direct children of the root are scanned, and each Factory element
                // overwrites HospitalityMenuList, so if there are two Factory elements only the
                // second one's items remain.
                for (int index = 0; index < listComponents.Count; index++)
                {
                    XmlElement elmCurrNode = listComponents[index] as XmlElement;

                    //Parse All Factory nodes
                    if (elmCurrNode != null && elmCurrNode.Name == elementFactory)
                    {
                        HospitalityMenuList = XmlParseFactoryNode(elmCurrNode);
                    }
                }

                //Update Hospitality Menu Item List
                UpdateHospitalityMenuList();
            }
            catch (TizenException)
            {
                // TizenException is rethrown untouched, so codes such as XMLConfigNotExists reach
                // the caller; anything else, for example malformed XML rejected by Load, becomes
                // the generic HospitalityXmlParseControl code.
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(((int)TizenConstant.Messages.HospitalityXmlParseControl).ToString());
            }

            return HospitalityMenuList;
        }

        #endregion Public Method

        #region Private Method
        /// <summary>
        /// Method to parse all factory node.
        /// </summary>
        /// <param name="elmCurrNode">Xml file current node</param>
        /// <returns>List of hospitality menu items</returns>
        private List<TizenHospitalityMenu> XmlParseFactoryNode(XmlElement elmCurrNode)
        {
            // Produces one entry per element child, in document order, with only SpecialId filled;
            // comment and text nodes are skipped. An element without a mode attribute makes the
            // Value lookup throw outside the inner try, so the whole Factory is rejected with
            // HospitalityXmlFactoryParseControl instead of that one item being skipped. The mode
            // is upper-cased before comparing, so "interactive" in any case is skipped.
            List<TizenHospitalityMenu> tizenHospitalityMenuList = new List<TizenHospitalityMenu>();
            TizenHospitalityMenu tizenHospitalityMenuObject;
            try
            {
                tizenHospitalityMenuObject = null;
                XmlNodeList list = elmCurrNode.ChildNodes;

                for (int index = 0; index < list.Count; index++)
                {
                    XmlElement itemElement = list[index] as XmlElement;
                    if (itemElement == null) continue;

                    //If data is interactive type then goto next node
                    if (itemElement.Attributes[factoryAttributeMode].Value.ToUpper() == interactiveString) continue;

                    //Create new object of TizenHospitalityMenu
                    tizenHospitalityMenuObject = new TizenHospitalityMenu();

                    try
                    {
                        // The software name picks among the 2016 smart list, the 2016 non-smart
                        // list and all other names, and each branch maps the id attribute in the
                        // same way.
                        if (SmartModelsSWName2016.Any(d => d.ToString() == ModelInformation.ModelSoftWareName))
                        {
                            // Enum.Parse reads the id text as a case-sensitive TizenSpecialIDs
                            // member name or as a number, and a number is accepted even if no
                            // member has that value. A missing id attribute gives ZERO. An unknown
                            // name throws, and the inner catch drops only that item.
                            tizenHospitalityMenuObject.SpecialId = itemElement.Attributes[attributeID] != null ? (int)Enum.Parse(typeof(TizenSpecialIDs), itemElement.Attributes[attributeID].Value.ToString()) : (int)TizenConstant.Default.ZERO;
                        }
                        else if (NonSmartModelsSWName2016.Any(d => d.ToString() == ModelInformation.ModelSoftWareName))
                        {
                            tizenHospitalityMenuObject.SpecialId = itemElement.Attributes[attributeID] != null ? (int)Enum.Parse(typeof(TizenSpecialIDs), itemElement.Attributes[attributeID].Value.ToString()) : (int)TizenConstant.Default.ZERO;
                        }
                        else
                        {
                            tizenHospitalityMenuObject.SpecialId = itemElement.Attributes[attributeID] != null ? (int)Enum.Parse(typeof(TizenSpecialIDs), itemElement.Attributes[attributeID].Value.ToString()) : (int)TizenConstant.Default.ZERO;
                        }

                        tizenHospitalityMenuList.Add(tizenHospitalityMenuObject);
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            catch
            {
                throw new TizenException(((int)TizenConstant.Messages.HospitalityXmlFactoryParseControl).ToString());
            }
            return tizenHospitalityMenuList;
        }

        /// <summary>
        /// Update Hospitality xml with current preset value.
        /// </summary>
        private void UpdateHospitalityMenuList()
        {
            try
            {
                // Ids 254 and 255 are appended with a null value only when the factory list
                // contains them, so the loop below can copy the factory value in. If the XML
                // already listed them, they appear twice and both copies are filled.
                int ID_VALUE_254 = (int)TizenConstant.Default.TWO_FIVE_FOUR;
                int ID_VALUE_255 = (int)TizenConstant.Default.TWO_FIVE_FIVE;

                if (TizenHospitalityFactoryItemCollection.Any(d => d.SpecialId == ID_VALUE_254))
                {
                    HospitalityMenuList.Add(new TizenHospitalityMenu() { SpecialId = ID_VALUE_254, SelectedValue = null });
                }

                if (TizenHospitalityFactoryItemCollection.Any(d => d.SpecialId == ID_VALUE_255))
                {
                    HospitalityMenuList.Add(new TizenHospitalityMenu() { SpecialId = ID_VALUE_255, SelectedValue = null });
                }

                // Each entry takes SelectedValue from the first factory item with the same
                // SpecialId; entries with no matching factory item keep what they had. Example:
                // with XML ids 10 and 20 and a factory item 10 = "x", entry 10 gets "x", and entry
                // 20, still null, is removed below.
                for (int loopIndex = 0; loopIndex < HospitalityMenuList.Count(); loopIndex++)
                {
                    int specialID = HospitalityMenuList[loopIndex].SpecialId;

                    if (TizenHospitalityFactoryItemCollection.Any(d => d.SpecialId == specialID))
                    {
                        TizenHospitalityMenu menuItem = TizenHospitalityFactoryItemCollection.Where(d => d.SpecialId == specialID).First();
                        HospitalityMenuList[loopIndex].SelectedValue = menuItem.SelectedValue;
                    }
                }

                // Every entry still holding null is dropped, including an added 254 or 255 whose
                // factory value was null, so the returned list holds only items that have a value
                // to apply.
                List<TizenHospitalityMenu> nullItemList = (from m in HospitalityMenuList
                                                           where m.SelectedValue == null
                                                           select m).ToList();

                HospitalityMenuList.RemoveAll(t => nullItemList.Contains(t));

                // If LOCKTOONECHANNEL survived with value "1", the ID_HOTEL_POWER_ON_SOURCE entry,
                // when present, is set to "4" whatever the factory said; if that entry was removed
                // above, nothing is added.
                TizenHospitalityMenu hospitalityMenuItem = HospitalityMenuList.Where(d => d.SpecialId == (int)TizenSpecialIDs.LOCKTOONECHANNEL).FirstOrDefault();

                if (hospitalityMenuItem != null && hospitalityMenuItem.SelectedValue != null && hospitalityMenuItem.SelectedValue == "1")
                {
                    TizenHospitalityMenu hospitalityMenuItemForBootSource = HospitalityMenuList.Where(d => d.SpecialId == (int)TizenSpecialIDs.ID_HOTEL_POWER_ON_SOURCE).FirstOrDefault();
                    if (hospitalityMenuItemForBootSource != null)
                    {
                        hospitalityMenuItemForBootSource.SelectedValue = "4";
                    }
                }
            }
            catch
            {
                // Any failure in the merge, such as a null factory collection reaching Any, is
                // reported as HospitalityXmlUpdateControl.
                throw new TizenException(((int)TizenConstant.Messages.HospitalityXmlUpdateControl).ToString());
            }
           
        }

        /// <summary>
        /// Update hospitality Security password item with the value of SecurityPassword.dat file.
        /// </summary>
        private void UpdateSecurityPassword()
        {
            // Runs the read branch only when the list already has entries and
            // InputPath\SecurityPassword.dat exists. It then encodes the file text as hex and
            // stores it in the ID_HOTEL_SECURITY_MODE_PWD_INPUT entry, updating an existing entry
            // or appending a new one. Otherwise it removes the first PWD_SETTING entry and the
            // first PWD_INPUT entry, if present. Every error is swallowed, and the list stays as
            // far as the method got.
            StreamReader readerObject = null;
            try
            {
                if (HospitalityMenuList.Count() > 0 && File.Exists(InputPath + "\\SecurityPassword.dat"))
                {
                    string readLine = string.Empty;
                    TizenHospitalityMenu hospitalityMenuItemSecurityPassword = new TizenHospitalityMenu();

                    using (readerObject = new StreamReader(InputPath + "\\SecurityPassword.dat"))
                    {
                        string securityValue = string.Empty;
                        // Lines are joined without separators, and each character becomes its code
                        // in at least two lowercase hex digits. A file holding "ab" and then "12"
                        // on the next line yields "61623132"; a character above 0xFF gives more
                        // digits, such as "100" for U+0100. An empty file yields an empty value.
                        while (!(readerObject.Peek() == -1))
                        {
                            readLine = readerObject.ReadLine();
                            if (readLine != null)
                            {
                                for (int loopIndex = 0; loopIndex < readLine.Length; loopIndex++)
                                {
                                    int character = (int)readLine[loopIndex];
                                    securityValue = securityValue + String.Format("{0:x2}", (character));
                                }
                            }
                        }

                        hospitalityMenuItemSecurityPassword.SpecialId = (int)TizenSpecialIDs.ID_HOTEL_SECURITY_MODE_PWD_INPUT;
                        hospitalityMenuItemSecurityPassword.SelectedValue = securityValue.Trim();

                        if (HospitalityMenuList.Any(d => d.SpecialId == (int)TizenSpecialIDs.ID_HOTEL_SECURITY_MODE_PWD_INPUT))
                        {
                            TizenHospitalityMenu hospitalityMenuItem = HospitalityMenuList.Where(d => d.SpecialId == (int)TizenSpecialIDs.ID_HOTEL_SECURITY_MODE_PWD_INPUT).FirstOrDefault();
                            if (hospitalityMenuItem != null) hospitalityMenuItem.SelectedValue = securityValue.Trim();
                        }
                        else
                        {
                            HospitalityMenuList.Add(hospitalityMenuItemSecurityPassword);
                        }
                    }
                }
                else
                {
                    if (HospitalityMenuList.Exists(d => d.SpecialId == (int)TizenSpecialIDs.ID_HOTEL_SECURITY_MODE_PWD_SETTING))
                    {
                        TizenHospitalityMenu hospitalityMenuItem = HospitalityMenuList.Where(d => d.SpecialId == (int)TizenSpecialIDs.ID_HOTEL_SECURITY_MODE_PWD_SETTING).FirstOrDefault();
                        HospitalityMenuList.Remove(hospitalityMenuItem);
                    }
                    if (HospitalityMenuList.Exists(d => d.SpecialId == (int)TizenSpecialIDs.ID_HOTEL_SECURITY_MODE_PWD_INPUT))
                    {
                        TizenHospitalityMenu hospitalityMenuItem = HospitalityMenuList.Where(d => d.SpecialId == (int)TizenSpecialIDs.ID_HOTEL_SECURITY_MODE_PWD_INPUT).FirstOrDefault();
                        HospitalityMenuList.Remove(hospitalityMenuItem);
                    }
                }
            }
            catch
            {
                //Do nothing
            }
            finally
            {
                if (readerObject != null)
                {
                    readerObject.Close();
                }
            }
        }
        #endregion Private Method
    }
}
