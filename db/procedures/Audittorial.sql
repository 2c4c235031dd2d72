-- Procedures of DAL Audittorial: the audit trail of one entity (TypeID) of one kind
-- (AuditTypeID, BO.AuditTrailTypes), oldest or newest first, filtered by the grid filter.
DELIMITER //
CREATE OR REPLACE PROCEDURE core.AuditTrails(p_TypeID INT, p_AuditTypeID INT, p_Filter LONGTEXT, p_IsAsc TINYINT(1))
BEGIN
  SELECT a.ID AS audiId, a.CatalogID AS audicatalogid, a.HierarchyID AS audihierarchyid, a.CategoryID AS audicategoryid,
         a.ProductID AS audiproductid, a.AttributeID AS audiattributeid, a.OldValue AS audioldvalue, a.NewValue AS audinewvalue,
         a.ColumnName AS auditColumnName, a.Status AS auditStatus, a.AssignedUser AS auditAssignedUser,
         a.ChangedOn AS auditChangedTime, u.Name AS auditUserName, a.AuditGuid AS auditGuid, a.UserID AS audicreatedby,
         a.ChangedOn AS audicreatedon, a.Name AS auditName, a.HierarchyName AS auditHierarchyName, a.CatalogName AS auditCatalogName,
         a.ProductClassID AS auditProductClassID, a.ProductGroupID AS auditProductGroupId, a.UserID AS auditUserId
  FROM core.audittrail a
  LEFT JOIN core.users u ON u.ID = a.UserID
  WHERE a.AuditTypeID = p_AuditTypeID AND (IFNULL(p_TypeID, 0) = 0 OR a.EntityID = p_TypeID)
    AND core.fn_GridFilter(p_Filter, 'auditColumnName', a.ColumnName) AND core.fn_GridFilter(p_Filter, 'auditUserName', u.Name)
    AND core.fn_GridCanView(p_Filter, a.UserID, NULL)
  ORDER BY CASE WHEN IFNULL(p_IsAsc, 0) = 1 THEN a.ChangedOn END ASC, CASE WHEN IFNULL(p_IsAsc, 0) = 0 THEN a.ChangedOn END DESC, a.ID;
END //
DELIMITER ;
