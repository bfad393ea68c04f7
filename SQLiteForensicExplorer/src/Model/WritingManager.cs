/*
 * Loads export writers from plugin assemblies and passes records to them. CreateBackupFile looks
 * up the writer's DLL by export name in the encrypted writer XML file, loads that assembly and
 * finds a class derived from a type named IFileWriterFactory. It calls that class's CreateInstance
 * with a CreateWriterParams object to get an IFileWriter, which becomes the current writer and may
 * also be stored under a TableID. The expected order is CreateBackupFile, then InitializeParames,
 * then AddItem for each record, then CommitWriter. InitializeParames and AddItem share the
 * destination path, the export type and the current writer through fields. Every public method
 * logs exceptions through LogClass instead of throwing them.
 */
using System;

using System.Collections.Generic;
using System.Collections;
using System.Linq;


using System.IO;
using System.Reflection;
using System.Xml;

using SQLiteForensicExplorer.Common;
using Forensic.IFileWriter;

using FileItems;


namespace SQLiteForensicExplorer.Model
{
    /// <summary>
    /// Holds one current writer plus one writer per table, so several tables can be exported at
    /// once while the non-keyed overloads keep working on a single writer.
    /// </summary>
    public class WritingManager
    {
        /// <summary>
        /// The writer that AddItem and the non-keyed overloads use. It is replaced by
        /// CreateBackupFile, by the keyed InitializeParames, and by AddItem when the record carries
        /// a record ID.
        /// </summary>
        IFileWriter m_objWriter = null;

        /// <summary>
        /// Set only by InitializeParames. AddItem reads this field, together with m_objExportType,
        /// to fill the destination folder and the file extension of each item.
        /// </summary>
        string m_strDestPath = string.Empty;
        Common.Enumerators.ExportType m_objExportType;

        /// <summary>
        /// Maps TableID to IFileWriter. Entries are added by the keyed CreateBackupFile and removed
        /// by the keyed CommitWriter. Lookups use the key's Equals and GetHashCode, as Hashtable
        /// does.
        /// </summary>
        Hashtable m_objWriterObjCollection ;

        public WritingManager()
        {
            m_objWriter = null;
            m_strDestPath = string.Empty;
            m_objWriterObjCollection = null;
            m_objWriterObjCollection = new Hashtable();
        }


        /// <summary>
        /// Does nothing unless CreateBackupFile(…, TableID) has registered a writer for this table.
        /// In that case the path and export type fields keep their earlier values, and the current
        /// writer is not switched.
        /// </summary>
        public void InitializeParames(string p_strFilePath, Common.Enumerators.ExportType p_objExportType, FileItems.TableID p_objTableID)
        {
            Forensic.FileCommon.InitializeParams objInitializeParams = null;
            try
            {
                if (m_objWriterObjCollection.ContainsKey(p_objTableID))
                {
                    // Switching the current writer here makes a later non-keyed AddItem or
                    // CommitWriter act on this table's writer.
                    m_objWriter = (IFileWriter)m_objWriterObjCollection[p_objTableID];

                    objInitializeParams = new Forensic.FileCommon.InitializeParams();
                    objInitializeParams.m_strDestPath = p_strFilePath;

                    m_objExportType = p_objExportType;

                    m_strDestPath = p_strFilePath;

                    // Initialize runs after the fields are updated, so AddItem sees the same
                    // destination path that the writer was initialized with.
                    m_objWriter.Initialize(objInitializeParams);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Uses whatever writer CreateBackupFile last assigned to m_objWriter, so that call must
        /// come first. Any exception from Initialize is logged and swallowed.
        /// </summary>
        public void InitializeParames(string p_strFilePath, Common.Enumerators.ExportType p_objExportType)
        {
            Forensic.FileCommon.InitializeParams objInitializeParams = null;
            try
            {
                    objInitializeParams = new Forensic.FileCommon.InitializeParams();
                    objInitializeParams.m_strDestPath = p_strFilePath;

                    m_objExportType = p_objExportType;

                    m_strDestPath = p_strFilePath;

                    m_objWriter.Initialize(objInitializeParams);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// Commits the current writer and discards the result. The writer stays referenced, and
        /// stays in the table map if it was registered there.
        /// </summary>
        public void CommitWriter()
        {
            bool blnReturn;
            try
            {
                blnReturn = m_objWriter.Commit(null);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Commits the table's writer and then drops it from the map, so a later AddItem for that
        /// table no longer finds it. If Commit throws, Remove is skipped and the entry stays.
        /// </summary>
        public void CommitWriter(FileItems.TableID p_objTableID)
        {
            IFileWriter objWriter = null;
            bool blnReturn;
            try
            {
                if (m_objWriterObjCollection.ContainsKey(p_objTableID))
                {
                    objWriter = (IFileWriter)m_objWriterObjCollection[p_objTableID];
                    blnReturn = objWriter.Commit(null);
                    m_objWriterObjCollection.Remove(p_objTableID);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// Returns the writer's own result, or false when any step throws. A fresh AddItemParams is
        /// built for every record.
        /// </summary>
        public bool AddItem(FileItems.Record p_objRecord)
        {
            bool blnReturn = false;


            Forensic.FileCommon.AddItemParams addItemParams = null;

            string strFilePath = string.Empty;
            try
            {

                Common.Enumerators.ExportType p = m_objExportType;


                strFilePath = m_strDestPath;

                addItemParams = new Forensic.FileCommon.AddItemParams();
                addItemParams.DestinationFolderPath = m_strDestPath;

                // Each call gets a new GUID name with the lower-cased export type appended. For
                // example, ExportType.CSV gives "<guid>.csv" in the folder set by
                // InitializeParames.
                addItemParams.DestinationFileNameWithoutExtension = Guid.NewGuid().ToString() + "." + (m_objExportType).ToString().ToLower();

                addItemParams.TempStorageFolderPath = "BRASATRO";

               

                addItemParams.objRecord = p_objRecord;
               

                // When the record has an ID and any writer is registered, the writer for the
                // record's table becomes current. A table with no entry yields null from the
                // Hashtable indexer, so the call below throws, and the method logs the error and
                // returns false.
                if (p_objRecord.m_objRecordID != null && m_objWriterObjCollection.Count > 0)
                    m_objWriter = (IFileWriter)m_objWriterObjCollection[p_objRecord.m_objRecordID.m_ObjTableID];

                blnReturn = m_objWriter.AddItem(addItemParams);
               
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return blnReturn;
        }


        

        /// <summary>
        /// Creates a writer for PDF or CSV and registers it under the table ID. Any other export
        /// type matches no case and returns false without logging. If the ID is already registered,
        /// the old entry is kept, but m_objWriter still switches to the new writer.
        /// </summary>
        public bool CreateBackupFile(Common.Enumerators.ExportType p_ExportType, String p_strDestPath, FileItems.TableID p_objTableID)
        {

            bool blnReturn = false;
            string strFactoryClassName = string.Empty;
            string strDLLFullPathToLoad = string.Empty;


            IFileWriter objWriter = null;
            
            try
            {
                switch (p_ExportType)
                {

                    case Common.Enumerators.ExportType.PDF:
                        GetClassNameFromWriterXMLFile("PDF", out strFactoryClassName, out strDLLFullPathToLoad);
                        // The DLL name from the XML is resolved against the directory of the
                        // executing assembly. For example, a directory of C:\App and a Dll
                        // attribute of Writer.dll give C:\App\Writer.dll.
                        strDLLFullPathToLoad = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + strDLLFullPathToLoad;

                        // This records the resolved path through LogError as a diagnostic, even
                        // when loading later succeeds.
                        LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "DLL To LOAD = " + strDLLFullPathToLoad);

                        objWriter = (IFileWriter)(CreateWriterObject(p_ExportType, strDLLFullPathToLoad, p_strDestPath));

                        if (objWriter == null)
                        {
                            LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "Writer Object Unable To Initialsise...\n" + strDLLFullPathToLoad);
                        }
                        else
                        {
                            // The new writer becomes current immediately, so InitializeParames
                            // without a table ID will act on it.
                            m_objWriter = objWriter;

                            if (!m_objWriterObjCollection.ContainsKey(p_objTableID))
                                m_objWriterObjCollection.Add(p_objTableID, m_objWriter);

                            blnReturn = true;
                        }
                        break;

                    case Common.Enumerators.ExportType.CSV:
                        GetClassNameFromWriterXMLFile("CSV", out strFactoryClassName, out strDLLFullPathToLoad);
                        // The CSV branch follows the same path steps as PDF, but does not log the
                        // DLL path first.
                        strDLLFullPathToLoad = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + strDLLFullPathToLoad;

                        objWriter = (IFileWriter)(CreateWriterObject(p_ExportType, strDLLFullPathToLoad, p_strDestPath));

                        if (objWriter == null)
                        {
                            LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "Writer Object Unable To Initialsise...\n" + strDLLFullPathToLoad);
                        }
                        else
                        {
                            m_objWriter = objWriter;

                            if (!m_objWriterObjCollection.ContainsKey(p_objTableID))
                                m_objWriterObjCollection.Add(p_objTableID, m_objWriter);

                            blnReturn = true;
                        }  
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
                // An exception anywhere in the switch, including a failed cast of the created
                // object to IFileWriter, ends in false.
                return false;
            }
            finally
            {
                strDLLFullPathToLoad = null;
            }
            return blnReturn;
        }


        /// <summary>
        /// Same as the keyed overload, but only replaces m_objWriter and registers nothing.
        /// CommitWriter(TableID) and the record-ID routing in AddItem will not see this writer.
        /// </summary>
        public bool CreateBackupFile(Common.Enumerators.ExportType p_ExportType, String p_strDestPath)
        {

            bool blnReturn = false;
            string strFactoryClassName = string.Empty;
            string strDLLFullPathToLoad = string.Empty;


            IFileWriter objWriter = null;

            try
            {
                switch (p_ExportType)
                {
                    case Common.Enumerators.ExportType.PDF:
                        GetClassNameFromWriterXMLFile("PDF", out strFactoryClassName, out strDLLFullPathToLoad);
                        strDLLFullPathToLoad = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + strDLLFullPathToLoad;

                        LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "DLL To LOAD = " + strDLLFullPathToLoad);

                        objWriter = (IFileWriter)(CreateWriterObject(p_ExportType, strDLLFullPathToLoad, p_strDestPath));

                        if (objWriter == null)
                        {
                            LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "Writer Object Unable To Initialsise...\n" + strDLLFullPathToLoad);
                        }
                        else
                        {
                            m_objWriter = objWriter;
                            blnReturn = true;
                        }
                        break;

                    case Common.Enumerators.ExportType.CSV:
                        GetClassNameFromWriterXMLFile("CSV", out strFactoryClassName, out strDLLFullPathToLoad);
                        strDLLFullPathToLoad = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + strDLLFullPathToLoad;

                        objWriter = (IFileWriter)(CreateWriterObject(p_ExportType, strDLLFullPathToLoad, p_strDestPath));

                        if (objWriter == null)
                        {
                            LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "Writer Object Unable To Initialsise...\n" + strDLLFullPathToLoad);
                        }
                        else
                        {
                            m_objWriter = objWriter;
                            blnReturn = true;
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
                return false;
            }
            finally
            {
                strDLLFullPathToLoad = null;
            }
            return blnReturn;
        }

        /// <summary>
        /// To Get Writer Class name from the xml
        /// </summary>
        /// <param name="p_WriterName">Writer Name To Read From the XML</param>
        /// <param name="p_FactoryClassName">Out Put Parameter to get Factory Class Name From XML based On p_WriterName</param>
        /// <param name="p_DllName">Out Parameter to Get Dll Name to load the factory class from p_WriterName</param>
        private void GetClassNameFromWriterXMLFile(String p_WriterName, out string p_FactoryClassName, out string p_DllName)
        {
            // Both outputs start empty, so callers get empty strings when the file is missing,
            // when decryption returns nothing, when no element matches, or when parsing throws.
            p_FactoryClassName = string.Empty;

            p_DllName = string.Empty;

            FileProtection objFileProtect = null;
            XmlDocument objLoaderXMLDoc = null;
            XmlNodeList objXMLNodeList = null;
           

            try
            {
                // The XML is read from the string returned by DecryptXMLFile, not parsed straight
                // from the file.
                if (System.IO.File.Exists(Constants.WriterXmlFilePath))
                {
                    objFileProtect = new FileProtection();
                    string x = objFileProtect.DecryptXMLFile(Constants.WriterXmlFilePath);

                    if (!string.IsNullOrEmpty(x))
                    {
                        objLoaderXMLDoc = new XmlDocument();
                        // Setting XmlResolver to null stops LoadXml from fetching external DTDs or
                        // entities.
                        objLoaderXMLDoc.XmlResolver = null;
                        objLoaderXMLDoc.LoadXml(x);

                        // GetElementsByTagName returns matching elements at any depth, in document
                        // order. Because the loop breaks on the first hit, the earliest element
                        // wins when names are duplicated.
                        objXMLNodeList = objLoaderXMLDoc.GetElementsByTagName(Constants.WriterXMLTagName);
                        foreach (XmlNode objNode in objXMLNodeList)
                        {
                            if (objNode != null)
                            {
                                // An element is considered only if it has all three attributes
                                // (name, DLL and class name). An element missing any of them is
                                // skipped, even if its name would match.
                                if (objNode.Name.ToLower() == Constants.WriterXMLTagName.ToLower()
                                    && objNode.Attributes[Constants.RdrWriXMlAttributes.Name] != null
                                    && objNode.Attributes[Constants.RdrWriXMlAttributes.Dll] != null
                                    && null != objNode.Attributes[Constants.RdrWriXMlAttributes.ClassName])
                                {
                                    // The writer name is compared case-insensitively, so a name
                                    // attribute of "pdf" matches the request "PDF".
                                    if (objNode.Attributes[Constants.RdrWriXMlAttributes.Name].Value.ToLower() == p_WriterName.ToLower())
                                    {
                                        p_FactoryClassName = objNode.Attributes[Constants.RdrWriXMlAttributes.ClassName].Value;
                                        p_DllName = objNode.Attributes[Constants.RdrWriXMlAttributes.Dll].Value;
                                        break;
                                    }
                                }
                            }
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
            finally
            {
                objFileProtect = null;
                objLoaderXMLDoc = null;
                objXMLNodeList = null;
            }
        }


        /// <summary>
        /// Packs a single CreateWriterParams object, set to the InitializeNew mode with the
        /// destination path, into the argument array for the factory's CreateInstance. Returns null
        /// if building or loading throws.
        /// </summary>
        private object CreateWriterObject(Common.Enumerators.ExportType p_ExportType, string p_strDllFullPathToLoad, String p_strDestPath)
        {
            object objWriterObject = null;
            object[] paramObj = null;
            try
            {
                paramObj = new object[1];


                Forensic.FileCommon.CreateWriterParams writerPara = new Forensic.FileCommon.CreateWriterParams();


                writerPara.objMode = Forensic.FileCommon.Mode.InitializeNew;
                writerPara.p_strPath = p_strDestPath;


                if ((p_ExportType).Equals(Common.Enumerators.ExportType.CSV))
                {
                    // Only CSV writers receive CSVSettings, with the same destination path as the
                    // parameter object. PDF writers get no settings object here.
                    writerPara.CSVSettings = new Forensic.FileCommon.CSVSettings();
                    
                    writerPara.CSVSettings.m_strDestinationPath = p_strDestPath;
                }

                // The argument array has exactly one element, so process looks for a
                // CreateInstance overload that takes a single CreateWriterParams.
                paramObj[0] = writerPara;

                objWriterObject = (LoadDllFromPathUsingReflection(p_strDllFullPathToLoad, paramObj));
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
            return objWriterObject;
        }


        /// <summary>
        /// To Load A Dll File Through its Path And create the writer through its factory class Using Reflection
        /// </summary>
        /// <param name="p_strDLLFullPathToLoad">Dll Full Path</param>
        /// <param name="p_objParams">Parameters to be passed to The Method</param>
        /// <returns>The object created by the factory class</returns>
        private object LoadDllFromPathUsingReflection(string p_strDLLFullPathToLoad, object[] p_objParams)
        {
            // Returns the object created by the first qualifying factory class in the assembly, or
            // null when no type qualifies or loading throws.
            Assembly tmpAssy = null;
            string strErrorMessage = string.Empty;
            Object retResults = null;
            try
            {
                if (System.IO.File.Exists(p_strDLLFullPathToLoad) == false)
                {
                    return false;
                }

                // Load The File
                tmpAssy = Assembly.LoadFrom(p_strDLLFullPathToLoad);

                // Get the classes in the assembly
                Type[] typelist = tmpAssy.GetTypes();

                // Types are checked in the order GetTypes returns them, and only the first class
                // that passes both checks is used. A ReflectionTypeLoadException from GetTypes is
                // caught below and logged.
                foreach (Type tM in typelist)
                {
                    //Exclude interfaces; get only classes.

                    if (tM.IsInterface == false && tM.IsClass == true)
                    {
                        // This unbraced if governs the nested if. A class qualifies when some
                        // ancestor is named IFileWriterFactory and its direct base class is
                        // abstract. For example, Factory : Mid : IFileWriterFactory qualifies only
                        // if Mid is abstract.
                        if (checkBaseType(tM))

                            if (tM.BaseType != null && tM.BaseType.IsAbstract == true)
                            {
                                // The search stops at the first match, even if the factory call
                                // returned null.
                                retResults = process(tM, "CreateInstance", p_objParams);
                                return retResults;
                            }
                    }
                }
            }
            catch (Exception ex)
            {

                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
            return retResults;

        }

        /// <summary>
        /// To Execute a Method Using Reflection 
        /// </summary>
        /// <param name="p_Type">Type of class whose method to be Executed</param>
        /// <param name="p_MethodName">Method Which has To be Executed</param>
        /// <param name="p_ParameterForMethod">Method Parameters For Many Methods(Overloading)</param>
        /// <returns>Returns The Result Of The Method</returns>
        private object process(Type p_Type, string p_MethodName, object[] p_ParameterForMethod)
        {
            Type[] parameterType = null;
            MethodInfo objMethodInfoForMethodToExecute = null;
            ConstructorInfo ctorInfo = null;
            Type TypeOfClassRefered = null;
            object objReturnValue = null;
            object objClass = null;

            int i = 0;
            try
            {
                TypeOfClassRefered = p_Type;
                // For a one-dimensional array, GetUpperBound(0) + 1 equals its length, so there is
                // one type slot per argument. A null argument leaves its slot null.
                parameterType = new Type[p_ParameterForMethod.GetUpperBound(0) + 1];

                foreach (object objParam in p_ParameterForMethod)
                {
                    try
                    {
                        if (objParam != null)
                            parameterType[i] = objParam.GetType();

                        i++;
                    }
                    catch (Exception ex)
                    {
                        LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
                    }
                }

                // GetMethod finds a public method whose parameter types exactly match the runtime
                // types of the arguments.
                objMethodInfoForMethodToExecute = TypeOfClassRefered.GetMethod(p_MethodName, parameterType);
                // The factory class must have a public parameterless constructor. The instance is
                // created even when the method found is static, because Invoke ignores the target
                // for static methods.
                ctorInfo = TypeOfClassRefered.GetConstructor(Type.EmptyTypes);
                objClass = ctorInfo.Invoke(null);

                // The method's return value is passed back unchanged. For the writer factory, this
                // is the object that CreateBackupFile casts to IFileWriter.
                objReturnValue = objMethodInfoForMethodToExecute.Invoke(objClass, p_ParameterForMethod);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
            finally
            {
                objMethodInfoForMethodToExecute = null;
                ctorInfo = null;
                objClass = null;
                TypeOfClassRefered = null;
                parameterType = null;
            }

            // Null when the method or constructor is missing, or when either invocation throws.
            return objReturnValue;
        }

        /// <summary>
        /// Check Recusively for class Inheritance
        /// </summary>
        private bool checkBaseType(Type p_type)
        {
            // Walks the BaseType chain one level per call and returns true when an ancestor's
            // simple name is exactly IFileWriterFactory; the check is case-sensitive and ignores
            // the namespace. For C : B : IFileWriterFactory, the call on C checks B, recurses, and
            // then matches on B's base.
            try
            {
                if (p_type != null)
                {
                    if (p_type.BaseType != null)
                    {
                        // A base named object, compared in lower case, means the chain reached
                        // System.Object without a match, so the walk stops.
                        if (string.Compare(p_type.BaseType.Name.ToLower(), "object") != 0)
                        {
                            if (p_type.BaseType.Name.CompareTo("IFileWriterFactory") == 0)
                                return true;
                            else
                                return checkBaseType(p_type.BaseType);
                        }
                        // Reached only when the direct base is named object. A type with no base
                        // at all falls through to the final false.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
            return false;
        }
    }
}
