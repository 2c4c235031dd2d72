-- Procedures of RalviVia DAL Search.
DELIMITER //
-- Logs a fresh storefront search (text, the shopper who ran it, the filter query); answers the
-- log row's id.
CREATE OR REPLACE PROCEDURE solr.AddSearchLogDetails(p_Searchtext VARCHAR(1000), p_SearchedBy INT, p_FilterQuery VARCHAR(2000))
BEGIN
  INSERT INTO solr.searchlog (SearchText, SearchedBy, FilterQuery, SearchedOn)
  VALUES (p_Searchtext, p_SearchedBy, p_FilterQuery, NOW());
  SELECT LAST_INSERT_ID() AS SearchLogID;
END //
DELIMITER ;
