/*
 * Maps connector and provider rows fetched through the data-access Connection object into
 * DSConnector and DSProvider objects, and passes create and delete requests straight to that
 * layer. Each method creates its own data-access instance in a using block, so that instance is
 * disposed before any row mapping runs. Only the first table of a returned DataSet is read. No
 * state is kept between calls. Every exception is written to the shared log and turned into null
 * or false, so callers see failures as missing results rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenreBex.ReportingAndAnalytics.BLL
{
    using RenreBex.Common;
    using System.Data;
    using RenreBex.BO.RAA;
    public class Connection
    {
        /// <summary>
        /// Builds one connector per row of the first table, including ProviderName and the
        /// edit/delete flags. It returns null when the DataSet is null or has no tables, but an
        /// empty list when the table exists with zero rows. ids, userID and filter go to the data
        /// layer unchanged.
        /// </summary>
        public List<DSConnector> LoadAll(string ids, int userID, string filter)
        {
            try
            {
                DataSet dsConnectors = null;
                // The DataSet is kept in a local so that mapping happens after the data-access
                // object has been disposed at the end of this block.
                using (DAL.Connection dalConnection = new DAL.Connection())
                {
                    dsConnectors = dalConnection.LoadAll(ids, userID, filter);
                }
                // Any tables after the first are ignored.
                if (RenreBex.Common.Utility.IsNotNullObject(dsConnectors) && dsConnectors.Tables.Count > 0)
                {
                    var lstConnector = (from dt in dsConnectors.Tables[0].AsEnumerable()
                                        select new DSConnector
                                        {
                                            // Field<int> throws on DBNull, so a null ID,
                                            // ProviderID, IsEdit or IsDelete in any single row
                                            // sends the whole call to the catch block and returns
                                            // null instead of a partial list.
                                            ID = dt.Field<int>("ID"),
                                            ProviderID = dt.Field<int>("ProviderID"),
                                            ProviderCode = dt.Field<string>("ProviderCode"),
                                            ProviderName = dt.Field<string>("ProviderName"),
                                            Name = dt.Field<string>("Name"),
                                            PluginName = dt.Field<string>("PluginName"),
                                            Server = dt.Field<string>("Server"),
                                            Database = dt.Field<string>("Database"),
                                            AccessKey = dt.Field<string>("AccessKey"),
                                            IsEdit = dt.Field<int>("IsEdit") > 0 ? true : false,
                                            IsDelete = dt.Field<int>("IsDelete") > 0 ? true : false
                                        }).ToList();
                    return lstConnector;
                }
                return null;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a caller gets null here exactly as it
                // does for a missing DataSet.
                RenreBex.Common.Log.Instance.Write(ex);
                return null;
            }
        }

        /// <summary>
        /// Maps only the first row through FirstOrDefault, so a zero-row table gives null just like
        /// a missing DataSet, and extra rows are ignored. Unlike LoadAll it fills Port, the
        /// authentication fields and SecurityKey, and leaves ProviderName, IsEdit and IsDelete
        /// unset.
        /// </summary>
        public DSConnector Load(int id, int userID, string filter)
        {
            try
            {
                DataSet dsConnectors = null;
                using (DAL.Connection dalConnection = new DAL.Connection())
                {
                    dsConnectors = dalConnection.Load(id, userID, filter);
                }
                if (RenreBex.Common.Utility.IsNotNullObject(dsConnectors) && dsConnectors.Tables.Count > 0)
                {
                    var objDSConnector = (from dt in dsConnectors.Tables[0].AsEnumerable()
                                          select new DSConnector
                                          {
                                              ID = dt.Field<int>("ID"),
                                              ProviderID = dt.Field<int>("ProviderID"),
                                              ProviderCode = dt.Field<string>("ProviderCode"),
                                              Name = dt.Field<string>("Name"),
                                              PluginName = dt.Field<string>("PluginName"),
                                              Server = dt.Field<string>("Server"),
                                              Port = dt.Field<string>("Port"),
                                              IsWindowsAuth = dt.Field<bool>("IsWindowsAuth"),
                                              UserName = dt.Field<string>("UserName"),
                                              Password = dt.Field<string>("Password"),
                                              Database = dt.Field<string>("Database"),
                                              AccessKey = dt.Field<string>("AccessKey"),
                                              SecurityKey = dt.Field<string>("SecurityKey"),
                                          }).FirstOrDefault();
                    return objDSConnector;
                }
                return null;
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns a lighter projection than LoadAll: ProviderID, ProviderName and the edit/delete
        /// flags are left at their defaults. Designer.ReportLoader calls it only when no existing
        /// report is being opened.
        /// </summary>
        public List<DSConnector> LoadDefaults(int userID, string filter)
        {
            try
            {
                DataSet dsConnectors = null;
                using (DAL.Connection dalConnection = new DAL.Connection())
                {
                    dsConnectors = dalConnection.LoadDefaults(userID, filter);
                }
                if (RenreBex.Common.Utility.IsNotNullObject(dsConnectors) && dsConnectors.Tables.Count > 0)
                {
                    var lstConnector = (from dt in dsConnectors.Tables[0].AsEnumerable()
                                        select new DSConnector
                                        {
                                            ID = dt.Field<int>("ID"),
                                            Name = dt.Field<string>("Name"),
                                            ProviderCode = dt.Field<string>("ProviderCode"),
                                            PluginName = dt.Field<string>("PluginName"),
                                            Server = dt.Field<string>("Server"),
                                            Database = dt.Field<string>("Database"),
                                            AccessKey = dt.Field<string>("AccessKey"),
                                        }).ToList();
                    return lstConnector;
                }
                return null;
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return null;
            }
        }
        /// <summary>
        /// Takes no user or filter and maps every row of the first table into a DSProvider. As
        /// elsewhere, null means a missing DataSet, no tables, or a logged exception.
        /// </summary>
        public List<DSProvider> LoadAllProviders()
        {
            try
            {
                DataSet dsConnectors = null;
                using (DAL.Connection dalConnection = new DAL.Connection())
                {
                    dsConnectors = dalConnection.LoadAllProviders();
                }
                if (RenreBex.Common.Utility.IsNotNullObject(dsConnectors) && dsConnectors.Tables.Count > 0)
                {
                    var lstConnector = (from dt in dsConnectors.Tables[0].AsEnumerable()

                                        select new DSProvider
                                        {
                                            ID = dt.Field<int>("ID"),
                                            Code = dt.Field<string>("Code"),
                                            Name = dt.Field<string>("Name"),
                                            Description = dt.Field<string>("Description"),

                                        }).ToList();
                    return lstConnector;
                }
                return null;
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return null;
            }
        }
        /// <summary>
        /// Returns the data layer's result unchanged. false covers both a false from that layer and
        /// any logged exception.
        /// </summary>
        public bool Create(DSConnector objDSConnector, int userID)
        {
            try
            {
                using (DAL.Connection dalConnection = new DAL.Connection())
                {
                    return dalConnection.Create(objDSConnector, userID);
                }
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return false;
            }
        }
        /// <summary>
        /// Same pattern as Create: the data layer's bool is returned, and an exception is logged
        /// and reported as false.
        /// </summary>
        public bool Delete(int id, int userID)
        {
            try
            {
                using (DAL.Connection dalConnection = new DAL.Connection())
                {
                    return dalConnection.Delete(id, userID);
                }
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return false;
            }
        }
    }
}
