-- Procedures of DAL DealerPortal.AttributeGroup (core.GetAttributeByID, which it also calls, is
-- db12's): the web attribute group types of a website (gtid, gtname...), the attributes placed in
-- them (agid, agtypeid... with the attribute as pattributeId, pattributeName...), their status,
-- deletes and sort orders. Grids answer the page, then the total count (core.GridPage of db10's
-- CommonClass.sql). A group type save with an empty name, or a name another group type of the
-- website has, answers -1.
DELIMITER //
-- WebGroupDetails: <WebAttributeGroup><ID/><WebsiteId/><Name/><Description/><IsActive/></WebAttributeGroup>;
-- AttributeDetails: <Attribute><ID/></Attribute>..., no root: attributes added to the group type.
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateDealerWebAttributeGroupType(p_WebGroupDetails LONGTEXT, p_AttributeDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_WebGroupDetails, '/WebAttributeGroup/ID'), '') AS INT), 0);
  DECLARE v_website INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_WebGroupDetails, '/WebAttributeGroup/WebsiteId'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(eseller.fn_CmsXmlText(p_WebGroupDetails, '/WebAttributeGroup/Name'));
  DECLARE v_active TINYINT(1) DEFAULT ExtractValue(p_WebGroupDetails, '/WebAttributeGroup/IsActive') IN ('1', 'True');
  DECLARE v_count INT DEFAULT ExtractValue(p_AttributeDetails, 'count(/Attribute)');
  DECLARE i INT DEFAULT 1;
  IF v_name = '' OR EXISTS (SELECT 1 FROM dealer.webattributegrouptypes gt WHERE gt.WebsiteID = v_website AND gt.Name = v_name
                                                                            AND gt.IsDeleted = 0 AND gt.ID <> v_id) THEN
    SELECT -1 AS gtid;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO dealer.webattributegrouptypes (WebsiteID, Name, Description, SortOrder, IsActive, CreatedBy, CreatedOn)
      VALUES (v_website, v_name, eseller.fn_CmsXmlText(p_WebGroupDetails, '/WebAttributeGroup/Description'),
              (SELECT IFNULL(MAX(gt.SortOrder), 0) + 1 FROM dealer.webattributegrouptypes gt WHERE gt.WebsiteID = v_website),
              v_active, p_userId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE dealer.webattributegrouptypes gt
      SET gt.Name = v_name, gt.Description = eseller.fn_CmsXmlText(p_WebGroupDetails, '/WebAttributeGroup/Description'), gt.IsActive = v_active,
          gt.ModifiedBy = p_userId, gt.ModifiedOn = NOW()
      WHERE gt.ID = v_id AND gt.WebsiteID = v_website;
    END IF;
    WHILE i <= v_count DO
      INSERT IGNORE INTO dealer.webattributegroups (GroupTypeID, WebsiteID, AttributeID, SortOrder, CreatedBy, CreatedOn)
      VALUES (v_id, v_website, CAST(ExtractValue(p_AttributeDetails, CONCAT('/Attribute[', i, ']/ID')) AS INT),
              (SELECT IFNULL(MAX(ag.SortOrder), 0) + 1 FROM dealer.webattributegroups ag WHERE ag.GroupTypeID = v_id), p_userId, NOW());
      SET i = i + 1;
    END WHILE;
    SELECT v_id AS gtid;
  END IF;
END //
-- The attributes of a group type, one page, the total count, then the attributes still free to add.
CREATE OR REPLACE PROCEDURE dealer.GetWebProductAttributeGroupsForDealer(p_websiteid INT, p_attrigrouptypeid INT, p_index INT, p_recordPerPage INT,
                                                                         p_orderBy VARCHAR(100), p_isAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_attrigrouptypeid, @g_Type = p_websiteid;
  CALL core.GridPage(
    'SELECT ag.ID AS agid, ag.GroupTypeID AS agtypeid, ag.IsActive AS agisactive, ag.SortOrder AS agsortorder,
            ag.CreatedBy AS agcreatedby, ag.CreatedOn AS agcreatedon, ag.ModifiedBy AS agmodifiedby, ag.ModifiedOn AS agmodifiedon,
            core.fn_ModifiedUserGroup(IFNULL(ag.ModifiedBy, ag.CreatedBy), @g_UserId) AS modifiedUserGroup, ag.WebsiteID AS websiteid,
            a.ID AS pattributeId, a.Name AS pattributeName, a.AttributeTypeID AS pattributeTypeId, a.DataType AS pdataType,
            a.IsActive AS pisActive, ag.SortOrder AS psortOrder
     FROM dealer.webattributegroups ag JOIN core.attribute a ON a.ID = ag.AttributeID
     WHERE ag.GroupTypeID = @g_Key AND ag.WebsiteID = @g_Type AND core.fn_GridActive(@g_Filter, ag.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''pattributeName'', a.Name) AND core.fn_GridFilter(@g_Filter, ''pdataType'', a.DataType)
       AND core.fn_GridCanView(@g_Filter, ag.CreatedBy, @g_UserId)',
    'agsortorder,agid,pattributeName,pdataType,agisactive,agcreatedon,agmodifiedon', p_orderBy, p_isAsc, p_index, p_recordPerPage);
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.AttributeTypeID AS pattributeTypeId, a.DataType AS pdataType,
         a.IsActive AS pisActive, a.SortOrder AS psortOrder
  FROM core.attribute a
  WHERE a.AttributeTypeID = 1
    AND NOT EXISTS (SELECT 1 FROM dealer.webattributegroups ag WHERE ag.GroupTypeID = p_attrigrouptypeid AND ag.AttributeID = a.ID)
  ORDER BY a.Name;
END //
-- The attributes of an admin (core) group type, one page, then the total count.
CREATE OR REPLACE PROCEDURE dealer.GetAdminAttributeGroupForDealer(p_attrigrouptypeid INT, p_index INT, p_recordPerPage INT, p_orderBy VARCHAR(100),
                                                                   p_isAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_attrigrouptypeid;
  CALL core.GridPage(
    'SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.AttributeTypeID AS pattributeTypeId, a.DataType AS pdataType,
            ag.IsActive AS pisActive, ag.SortOrder AS psortOrder, ag.CreatedBy AS CreatedByID, ag.CreatedOn AS CreatedOn,
            ag.ModifiedBy AS ModifiedByID, ag.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(ag.ModifiedBy, ag.CreatedBy), @g_UserId) AS ModifiedUserGroup
     FROM core.attributegroup ag JOIN core.attribute a ON a.ID = ag.AttributeID
     WHERE ag.GroupTypeID = @g_Key AND core.fn_GridActive(@g_Filter, ag.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''pattributeName'', a.Name) AND core.fn_GridFilter(@g_Filter, ''pdataType'', a.DataType)',
    'psortOrder,pattributeId,pattributeName,pdataType,pisActive', p_orderBy, p_isAsc, p_index, p_recordPerPage);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerAttributeGroupType(p_websiteid INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                               p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_websiteid;
  CALL core.GridPage(
    'SELECT gt.ID AS gtid, gt.Name AS gtname, gt.Description AS gtdescription, gt.IsActive AS gtisactive, gt.SortOrder AS gtsortorder,
            gt.CreatedBy AS gtcreatedby, gt.CreatedOn AS gtcreatedon, gt.ModifiedBy AS gtmodifiedby, gt.ModifiedOn AS gtmodifiedon,
            core.fn_ModifiedUserGroup(IFNULL(gt.ModifiedBy, gt.CreatedBy), @g_UserId) AS modifiedUserGroup, gt.WebsiteID AS websiteid
     FROM dealer.webattributegrouptypes gt
     WHERE gt.WebsiteID = @g_Key AND gt.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, gt.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''gtname'', gt.Name) AND core.fn_GridFilter(@g_Filter, ''gtdescription'', gt.Description)
       AND core.fn_GridCanView(@g_Filter, gt.CreatedBy, @g_UserId)',
    'gtsortorder,gtid,gtname,gtdescription,gtisactive,gtcreatedon,gtmodifiedon', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerWebAttributeGroupTypebyID(p_GroupTypeId INT, p_websiteid INT, p_userId INT, p_xml LONGTEXT)
BEGIN
  SELECT gt.ID AS gtid, gt.Name AS gtname, gt.Description AS gtdescription, gt.IsActive AS gtisactive, gt.SortOrder AS gtsortorder,
         gt.CreatedBy AS gtcreatedby, gt.CreatedOn AS gtcreatedon, gt.ModifiedBy AS gtmodifiedby, gt.ModifiedOn AS gtmodifiedon,
         core.fn_ModifiedUserGroup(IFNULL(gt.ModifiedBy, gt.CreatedBy), p_userId) AS modifiedUserGroup, gt.WebsiteID AS websiteid
  FROM dealer.webattributegrouptypes gt WHERE gt.ID = p_GroupTypeId AND gt.WebsiteID = p_websiteid AND gt.IsDeleted = 0;
END //
-- Attributes (of the attribute type, every type for 0) whose name holds the search text and that
-- the group type does not hold yet.
CREATE OR REPLACE PROCEDURE dealer.SearchCatalogWebAttributes(p_websiteid INT, p_searchtext VARCHAR(200), p_attributetypeid INT, p_grouptypeid INT,
                                                              p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.AttributeTypeID AS pattributeTypeId, a.DataType AS pdataType,
         a.IsActive AS pisActive, a.SortOrder AS psortOrder
  FROM core.attribute a
  WHERE a.Name LIKE CONCAT('%', IFNULL(p_searchtext, ''), '%') AND (IFNULL(p_attributetypeid, 0) = 0 OR a.AttributeTypeID = p_attributetypeid)
    AND NOT EXISTS (SELECT 1 FROM dealer.webattributegroups ag WHERE ag.GroupTypeID = p_grouptypeid AND ag.AttributeID = a.ID)
  ORDER BY a.Name;
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateWebAttributeIsActiveStatusByID(p_WebAttributeGroupID INT, p_IsActive TINYINT(1), p_websiteid INT, p_UserId INT, p_filter LONGTEXT)
BEGIN
  UPDATE dealer.webattributegrouptypes gt SET gt.IsActive = p_IsActive, gt.ModifiedBy = p_UserId, gt.ModifiedOn = NOW()
  WHERE gt.ID = p_WebAttributeGroupID AND gt.WebsiteID = p_websiteid AND gt.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_WebAttributeGroupID, 0) AS gtid;
END //
-- The group type goes with the attributes placed in it.
CREATE OR REPLACE PROCEDURE dealer.DeleteWebAttributeGroupType(p_GroupTypeId INT, p_websiteid INT, p_userId INT, p_filter LONGTEXT)
BEGIN
  DECLARE v_done INT;
  UPDATE dealer.webattributegrouptypes gt SET gt.IsDeleted = 1, gt.ModifiedBy = p_userId, gt.ModifiedOn = NOW()
  WHERE gt.ID = p_GroupTypeId AND gt.WebsiteID = p_websiteid AND gt.IsDeleted = 0;
  SET v_done = ROW_COUNT();
  DELETE ag FROM dealer.webattributegroups ag WHERE ag.GroupTypeID = p_GroupTypeId AND v_done > 0;
  SELECT IF(v_done > 0, p_GroupTypeId, 0) AS gtid;
END //
-- GroupID: <GroupIDSortOrder><GroupID/><WebsiteID/><GroupTypeID/><SortOrder/></GroupIDSortOrder>
CREATE OR REPLACE PROCEDURE dealer.WebGroupSortorder(p_GroupID LONGTEXT, p_userid INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_GroupID, '/GroupIDSortOrder/GroupID'), '') AS INT), 0);
  UPDATE dealer.webattributegroups ag
  SET ag.SortOrder = IFNULL(CAST(NULLIF(ExtractValue(p_GroupID, '/GroupIDSortOrder/SortOrder'), '') AS INT), 0), ag.ModifiedBy = p_userid, ag.ModifiedOn = NOW()
  WHERE ag.ID = v_id AND ag.WebsiteID = CAST(ExtractValue(p_GroupID, '/GroupIDSortOrder/WebsiteID') AS INT)
    AND ag.GroupTypeID = CAST(ExtractValue(p_GroupID, '/GroupIDSortOrder/GroupTypeID') AS INT);
  SELECT IF(ROW_COUNT() > 0, v_id, 0) AS agid;
END //
CREATE OR REPLACE PROCEDURE dealer.DeleteWebAttributeGroup(p_groupid INT, p_websiteid INT, p_userid INT, p_filter LONGTEXT)
BEGIN
  DELETE ag FROM dealer.webattributegroups ag WHERE ag.ID = p_groupid AND ag.WebsiteID = p_websiteid;
  SELECT IF(ROW_COUNT() > 0, p_groupid, 0) AS agid;
END //
-- The attributes of group type groupid in their order.
CREATE OR REPLACE PROCEDURE dealer.GetAllWebAttributeGroupsForSorting(p_groupid INT, p_websiteid INT)
BEGIN
  SELECT ag.ID AS agid, ag.GroupTypeID AS agtypeid, ag.IsActive AS agisactive, ag.SortOrder AS agsortorder, ag.WebsiteID AS websiteid,
         a.ID AS pattributeId, a.Name AS pattributeName, a.AttributeTypeID AS pattributeTypeId, a.DataType AS pdataType, ag.SortOrder AS psortOrder
  FROM dealer.webattributegroups ag JOIN core.attribute a ON a.ID = ag.AttributeID
  WHERE ag.GroupTypeID = p_groupid AND ag.WebsiteID = p_websiteid
  ORDER BY ag.SortOrder, ag.ID;
END //
-- The group types of the website in their order.
CREATE OR REPLACE PROCEDURE dealer.GetWebAttributeGroupSortOrder(p_websiteID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT gt.ID AS gtid, gt.Name AS gtname, gt.Description AS gtdescription, gt.IsActive AS gtisactive, gt.SortOrder AS gtsortorder,
         gt.WebsiteID AS websiteid
  FROM dealer.webattributegrouptypes gt
  WHERE gt.WebsiteID = p_websiteID AND gt.IsDeleted = 0 AND core.fn_GridActive(p_Filter, gt.IsActive)
  ORDER BY gt.SortOrder, gt.ID;
END //
-- xml: <WebAttributeSortOrder><ID/><SortOrder/></WebAttributeSortOrder>
CREATE OR REPLACE PROCEDURE dealer.WebAttributesortOrderbyWebsiteId(p_xml LONGTEXT, p_WebsiteId INT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_xml, '/WebAttributeSortOrder/ID'), '') AS INT), 0);
  UPDATE dealer.webattributegrouptypes gt
  SET gt.SortOrder = IFNULL(CAST(NULLIF(ExtractValue(p_xml, '/WebAttributeSortOrder/SortOrder'), '') AS INT), 0), gt.ModifiedBy = p_UserId, gt.ModifiedOn = NOW()
  WHERE gt.ID = v_id AND gt.WebsiteID = p_WebsiteId;
  SELECT IF(ROW_COUNT() > 0, v_id, 0) AS gtid;
END //
DELIMITER ;
