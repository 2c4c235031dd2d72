-- Procedures of 011 DAL Connection. A connection is editable and deletable by the user who created it.
DELIMITER //
CREATE OR REPLACE PROCEDURE raa.LoadAllConnections(p_ids TEXT, p_userID INT, p_filter TEXT)
BEGIN
  -- p_ids: comma-separated connection ids, or empty for all.
  SELECT c.ID, c.ProviderID, p.Code AS ProviderCode, p.Name AS ProviderName, c.Name, c.PluginName, c.Server,
         c.`Database`, c.AccessKey, IFNULL(c.CreatedBy = p_userID, 0) AS IsEdit, IFNULL(c.CreatedBy = p_userID, 0) AS IsDelete
  FROM raa.connection c JOIN raa.provider p ON p.ID = c.ProviderID
  WHERE c.IsActive = 1 AND (IFNULL(p_ids, '') = '' OR FIND_IN_SET(c.ID, REPLACE(p_ids, ' ', '')) > 0)
  ORDER BY c.Name;
END //
CREATE OR REPLACE PROCEDURE raa.LoadConnection(p_id INT, p_userID INT, p_filter TEXT)
BEGIN
  SELECT c.ID, c.ProviderID, p.Code AS ProviderCode, c.Name, c.PluginName, c.Server, c.Port, c.IsWindowsAuth,
         c.UserName, c.Password, c.`Database`, c.AccessKey, c.SecurityKey
  FROM raa.connection c JOIN raa.provider p ON p.ID = c.ProviderID
  WHERE c.ID = p_id AND c.IsActive = 1;
END //
CREATE OR REPLACE PROCEDURE raa.LoadDefaultConnections(p_userID INT, p_filter TEXT)
BEGIN
  -- The connections a new report starts with: every active one.
  SELECT c.ID, c.Name, p.Code AS ProviderCode, c.PluginName, c.Server, c.`Database`, c.AccessKey
  FROM raa.connection c JOIN raa.provider p ON p.ID = c.ProviderID
  WHERE c.IsActive = 1
  ORDER BY c.Name;
END //
CREATE OR REPLACE PROCEDURE raa.LoadAllProviders()
BEGIN
  SELECT p.ID, p.Code, p.Name, p.Description FROM raa.provider p ORDER BY p.Name;
END //
CREATE OR REPLACE PROCEDURE raa.CreateConnection(p_id INT, p_pluginName VARCHAR(200), p_name VARCHAR(200), p_providerId INT,
  p_server VARCHAR(500), p_port VARCHAR(20), p_isWindowsAuth TINYINT(1), p_userName VARCHAR(200), p_password VARCHAR(500),
  p_database VARCHAR(200), p_accessKey VARCHAR(500), p_securityKey VARCHAR(500), p_userID INT)
BEGIN
  -- An id of 0 creates the connection, any other id updates it.
  IF IFNULL(p_id, 0) = 0 THEN
    INSERT INTO raa.connection (ProviderID, Name, PluginName, Server, Port, IsWindowsAuth, UserName, Password, `Database`,
                                AccessKey, SecurityKey, CreatedBy, CreatedOn)
    VALUES (p_providerId, p_name, p_pluginName, p_server, p_port, IFNULL(p_isWindowsAuth, 0), p_userName, p_password, p_database,
            p_accessKey, p_securityKey, p_userID, NOW());
  ELSE
    UPDATE raa.connection c
    SET c.ProviderID = p_providerId, c.Name = p_name, c.PluginName = p_pluginName, c.Server = p_server, c.Port = p_port,
        c.IsWindowsAuth = IFNULL(p_isWindowsAuth, 0), c.UserName = p_userName, c.Password = p_password, c.`Database` = p_database,
        c.AccessKey = p_accessKey, c.SecurityKey = p_securityKey, c.ModifiedBy = p_userID, c.ModifiedOn = NOW()
    WHERE c.ID = p_id AND c.IsActive = 1;
  END IF;
END //
CREATE OR REPLACE PROCEDURE raa.DeleteConnection(p_id INT, p_userID INT)
BEGIN
  UPDATE raa.connection c SET c.IsActive = 0, c.ModifiedBy = p_userID, c.ModifiedOn = NOW()
  WHERE c.ID = p_id AND c.IsActive = 1 AND c.CreatedBy = p_userID;
END //
DELIMITER ;
