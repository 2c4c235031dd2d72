-- Procedures of DAL UserGroup: groups, the users in them, and the users grid. Grids answer the
-- page, then the total count (core.GridPage). A save answers the ID, or -1 when the name (or
-- for a user the email) is empty or already taken.
DELIMITER //
CREATE OR REPLACE PROCEDURE core.GetAllUserGroupList(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                     p_Filter LONGTEXT, p_UserId INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId;
  CALL core.GridPage(
    'SELECT ug.ID AS usergroupid, ug.Name AS usergroupname, ug.IsActive AS isactive, ug.IsDeleted AS isdeleted,
            ug.CreatedBy AS createdby, ug.CreatedOn AS createdon, ug.ModifiedBy AS modifiedby, ug.ModifiedOn AS modifiedon,
            core.fn_ModifiedUserGroup(IFNULL(ug.ModifiedBy, ug.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.usergroups ug
     WHERE ug.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, ug.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''usergroupname'', ug.Name) AND core.fn_GridFilter(@g_Filter, ''usergroupid'', ug.ID)
       AND core.fn_GridCanView(@g_Filter, ug.CreatedBy, @g_UserId)',
    'usergroupname,usergroupid,isactive,createdon,modifiedon,createdby,modifiedby', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE core.GetUserGroupInfo(p_GroupID INT, p_UserId INT)
BEGIN
  SELECT ug.ID AS usergroupid, ug.Name AS usergroupname, ug.IsActive AS isactive, ug.IsDeleted AS isdeleted,
         ug.CreatedBy AS createdby, ug.CreatedOn AS createdon, ug.ModifiedBy AS modifiedby, ug.ModifiedOn AS modifiedon,
         core.fn_ModifiedUserGroup(IFNULL(ug.ModifiedBy, ug.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.usergroups ug WHERE ug.ID = p_GroupID AND ug.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.SaveUserGroupDetails(p_UserGroupDetails LONGTEXT, p_ID INT, p_UserID INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(NULLIF(p_ID, 0), IFNULL(CAST(NULLIF(ExtractValue(p_UserGroupDetails, '/UserGroup/ID'), '') AS INT), 0));
  DECLARE v_name VARCHAR(100) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_UserGroupDetails, '/UserGroup/Name')));
  DECLARE v_active TINYINT(1) DEFAULT ExtractValue(p_UserGroupDetails, '/UserGroup/IsActive') IN ('1', 'True');
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.usergroups ug WHERE ug.Name = v_name AND ug.IsDeleted = 0 AND ug.ID <> v_id) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.usergroups (Name, IsActive, CreatedBy, CreatedOn) VALUES (v_name, v_active, p_UserID, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    -- Each changed column goes into the audit trail (AuditTypeID 12, user group).
    INSERT INTO core.audittrail (AuditTypeID, EntityID, Name, ColumnName, OldValue, NewValue, UserID, ChangedOn)
    SELECT 12, ug.ID, v_name, ch.col, ch.oldv, ch.newv, p_UserID, NOW()
    FROM core.usergroups ug
    JOIN (SELECT 'Name' AS col, (SELECT x.Name FROM core.usergroups x WHERE x.ID = v_id) AS oldv, v_name AS newv
          UNION ALL SELECT 'IsActive', (SELECT CAST(x.IsActive AS CHAR) FROM core.usergroups x WHERE x.ID = v_id), CAST(v_active AS CHAR)) ch
      ON NOT (ch.oldv <=> ch.newv)
    WHERE ug.ID = v_id;
    UPDATE core.usergroups ug SET ug.Name = v_name, ug.IsActive = v_active, ug.ModifiedBy = p_UserID, ug.ModifiedOn = NOW()
    WHERE ug.ID = v_id;
  END IF;
  SELECT v_id AS usergroupid;
END //
CREATE OR REPLACE PROCEDURE core.GetUserListByUserGroupID(p_UserGroupID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                          p_IsAsc TINYINT(1), p_Filter LONGTEXT, p_UserId INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_UserGroupID;
  CALL core.GridPage(
    'SELECT u.ID AS userid, u.Name AS username, u.EmailID AS useremailid, u.RoleID AS userroleid, u.IsActive AS isactive,
            u.GroupID AS usergroupid, u.CreatedBy AS usercreatedby, u.CreatedOn AS usercreatedon, u.ModifiedBy AS usermodifiedby,
            u.ModifiedOn AS usermodifiedon, core.fn_ModifiedUserGroup(IFNULL(u.ModifiedBy, u.CreatedBy), @g_UserId) AS modifiedUserGroup,
            ug.Name AS usergroupname, ug.ID AS groupID, ug.Name AS groupName, ug.IsActive AS groupIsActive
     FROM core.users u JOIN core.usergroups ug ON ug.ID = u.GroupID
     WHERE u.IsDeleted = 0 AND u.GroupID = @g_Key AND core.fn_GridActive(@g_Filter, u.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''username'', u.Name) AND core.fn_GridFilter(@g_Filter, ''useremailid'', u.EmailID)
       AND core.fn_GridCanView(@g_Filter, u.CreatedBy, @g_UserId)',
    'username,userid,useremailid,isactive,usercreatedon,usermodifiedon', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE core.GetAllUserGroups(p_Filter LONGTEXT, p_UserId INT)
BEGIN
  SELECT ug.ID AS usergroupid, ug.Name AS usergroupname, ug.IsActive AS isactive, ug.IsDeleted AS isdeleted,
         ug.CreatedBy AS createdby, ug.CreatedOn AS createdon, ug.ModifiedBy AS modifiedby, ug.ModifiedOn AS modifiedon,
         core.fn_ModifiedUserGroup(IFNULL(ug.ModifiedBy, ug.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.usergroups ug
  WHERE ug.IsDeleted = 0 AND core.fn_GridActive(p_Filter, ug.IsActive) AND core.fn_GridFilter(p_Filter, 'usergroupname', ug.Name)
    AND core.fn_GridCanView(p_Filter, ug.CreatedBy, p_UserId)
  ORDER BY ug.Name;
END //
CREATE OR REPLACE PROCEDURE core.UpdateUserIsActiveStatus(p_UserID INT, p_IsActive TINYINT(1))
BEGIN
  UPDATE core.users u SET u.IsActive = p_IsActive, u.ModifiedOn = NOW() WHERE u.ID = p_UserID AND u.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.users t WHERE t.ID = p_UserID AND t.IsDeleted = 0), p_UserID, 0) AS userid;
END //
CREATE OR REPLACE PROCEDURE core.SaveandUpdateUserByUserGroupID(p_UserID INT, p_UserGroupID INT)
BEGIN
  UPDATE core.users u SET u.GroupID = p_UserGroupID, u.ModifiedOn = NOW()
  WHERE u.ID = p_UserID AND u.IsDeleted = 0 AND EXISTS (SELECT 1 FROM core.usergroups ug WHERE ug.ID = p_UserGroupID AND ug.IsDeleted = 0);
  SELECT IF(EXISTS (SELECT 1 FROM core.users t WHERE t.ID = p_UserID AND t.IsDeleted = 0 AND t.GroupID = p_UserGroupID), p_UserID, 0) AS userid;
END //
CREATE OR REPLACE PROCEDURE core.SaveandUpdateUserByUserRoleID(p_UserID INT, p_RoleID INT)
BEGIN
  UPDATE core.users u SET u.RoleID = p_RoleID, u.ModifiedOn = NOW()
  WHERE u.ID = p_UserID AND u.IsDeleted = 0 AND EXISTS (SELECT 1 FROM core.roles r WHERE r.ID = p_RoleID AND r.IsDeleted = 0);
  SELECT IF(EXISTS (SELECT 1 FROM core.users t WHERE t.ID = p_UserID AND t.IsDeleted = 0 AND t.RoleID = p_RoleID), p_UserID, 0) AS userid;
END //
CREATE OR REPLACE PROCEDURE core.DeleteUserFromUserGroup(p_UserID INT)
BEGIN
  UPDATE core.users u SET u.GroupID = NULL, u.ModifiedOn = NOW() WHERE u.ID = p_UserID AND u.GroupID IS NOT NULL;
  SELECT IF(ROW_COUNT() > 0, p_UserID, 0) AS userid;
END //
CREATE OR REPLACE PROCEDURE core.UpdateUserGroupIsActiveStatus(p_UserGroupID INT, p_IsActive TINYINT(1))
BEGIN
  UPDATE core.usergroups ug SET ug.IsActive = p_IsActive, ug.ModifiedOn = NOW() WHERE ug.ID = p_UserGroupID AND ug.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.usergroups t WHERE t.ID = p_UserGroupID AND t.IsDeleted = 0), p_UserGroupID, 0) AS usergroupid;
END //
CREATE OR REPLACE PROCEDURE core.DeleteUserGroup(p_UserGroupID INT, p_UserID INT)
BEGIN
  UPDATE core.usergroups ug SET ug.IsDeleted = 1, ug.ModifiedBy = p_UserID, ug.ModifiedOn = NOW() WHERE ug.ID = p_UserGroupID AND ug.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_UserGroupID, 0) AS usergroupid;
END //
CREATE OR REPLACE PROCEDURE core.GetUserInfo(p_UserID INT)
BEGIN
  SELECT u.ID AS userid, u.Name AS username, u.EmailID AS useremailid, u.Password AS userpassword, u.RoleID AS userroleid,
         u.IsActive AS isactive, u.GroupID AS usergroupid, u.CreatedBy AS usercreatedby, u.CreatedOn AS usercreatedon,
         u.ModifiedBy AS usermodifiedby, u.ModifiedOn AS usermodifiedon
  FROM core.users u WHERE u.ID = p_UserID AND u.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.SaveUserDetails(p_UserGroupDetails LONGTEXT, p_UserID INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_UserGroupDetails, '/User/ID'), '') AS INT), 0);
  DECLARE v_email VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_UserGroupDetails, '/User/EmailID')));
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_UserGroupDetails, '/User/Name')));
  IF v_email = '' OR v_name = '' OR EXISTS (SELECT 1 FROM core.users u WHERE u.EmailID = v_email AND u.IsDeleted = 0 AND u.ID <> v_id) THEN
    SELECT -1 AS userid;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.users (Name, EmailID, Password, GroupID, RoleID, IsActive, CreatedBy, CreatedOn)
      VALUES (v_name, v_email, ExtractValue(p_UserGroupDetails, '/User/Password'),
              NULLIF(CAST(NULLIF(ExtractValue(p_UserGroupDetails, '/User/GroupID'), '') AS INT), 0),
              NULLIF(CAST(NULLIF(ExtractValue(p_UserGroupDetails, '/User/RoleID'), '') AS INT), 0),
              ExtractValue(p_UserGroupDetails, '/User/IsActive') IN ('1', 'True'), p_UserID, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.users u SET u.Name = v_name, u.EmailID = v_email,
             u.Password = IFNULL(NULLIF(ExtractValue(p_UserGroupDetails, '/User/Password'), ''), u.Password),
             u.GroupID = NULLIF(CAST(NULLIF(ExtractValue(p_UserGroupDetails, '/User/GroupID'), '') AS INT), 0),
             u.RoleID = NULLIF(CAST(NULLIF(ExtractValue(p_UserGroupDetails, '/User/RoleID'), '') AS INT), 0),
             u.IsActive = ExtractValue(p_UserGroupDetails, '/User/IsActive') IN ('1', 'True'),
             u.ModifiedBy = p_UserID, u.ModifiedOn = NOW()
      WHERE u.ID = v_id;
    END IF;
    SELECT u.ID AS userid, u.Name AS username, u.EmailID AS useremailid, u.RoleID AS userroleid, u.IsActive AS isactive,
           u.GroupID AS usergroupid, u.CreatedBy AS usercreatedby, u.CreatedOn AS usercreatedon, u.ModifiedBy AS usermodifiedby,
           u.ModifiedOn AS usermodifiedon, 1 AS resultId
    FROM core.users u WHERE u.ID = v_id;
  END IF;
END //
CREATE OR REPLACE PROCEDURE core.GetAllUserList(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT u.ID AS userid, u.Name AS username, u.EmailID AS useremailid, u.RoleID AS userroleid, u.IsActive AS isactive,
            u.GroupID AS usergroupid, u.CreatedBy AS usercreatedby, u.CreatedOn AS usercreatedon, u.ModifiedBy AS usermodifiedby,
            u.ModifiedOn AS usermodifiedon, core.fn_ModifiedUserGroup(IFNULL(u.ModifiedBy, u.CreatedBy), @g_UserId) AS modifiedUserGroup,
            ug.Name AS usergroupname, ug.ID AS groupID, ug.Name AS groupName, ug.IsActive AS groupIsActive, r.Name AS rolename
     FROM core.users u LEFT JOIN core.usergroups ug ON ug.ID = u.GroupID LEFT JOIN core.roles r ON r.ID = u.RoleID
     WHERE u.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, u.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''username'', u.Name) AND core.fn_GridFilter(@g_Filter, ''useremailid'', u.EmailID)
       AND core.fn_GridFilter(@g_Filter, ''usergroupid'', u.GroupID) AND core.fn_GridCanView(@g_Filter, u.CreatedBy, @g_UserId)',
    'username,userid,useremailid,isactive,usergroupid,userroleid,groupName,rolename,usercreatedon,usermodifiedon',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE core.GetAllUserIsActiveList(p_id INT, p_UserId INT, p_IsActive TINYINT(1))
BEGIN
  UPDATE core.users u SET u.IsActive = p_IsActive, u.ModifiedBy = p_UserId, u.ModifiedOn = NOW() WHERE u.ID = p_id AND u.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.users t WHERE t.ID = p_id AND t.IsDeleted = 0), p_id, 0) AS userid;
END //
DELIMITER ;
