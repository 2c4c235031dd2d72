-- Procedures of DAL Address.
DELIMITER //
CREATE OR REPLACE PROCEDURE masters.GetCountryList()
BEGIN
  SELECT c.ID AS ContryID, c.Name AS ContryName, c.Alias AS Alais, c.IsActive, c.IsDeleted, c.IsDefault,
         c.CreatedBy, c.CreatedOn, c.ModifiedBy, c.ModifiedOn
  FROM masters.country c WHERE c.IsDeleted = 0 ORDER BY c.IsDefault DESC, c.Name;
END //
CREATE OR REPLACE PROCEDURE masters.GetStateByCountry(p_CountryID INT)
BEGIN
  SELECT s.ID AS StateID, s.Name AS StateName FROM masters.state s
  WHERE s.CountryID = p_CountryID AND s.IsActive = 1 ORDER BY s.Name;
END //
CREATE OR REPLACE PROCEDURE masters.GetCountryByID(p_CountryID INT)
BEGIN
  SELECT c.Name FROM masters.country c WHERE c.ID = p_CountryID;
END //
CREATE OR REPLACE PROCEDURE masters.GetStateNameByID(p_StateID INT)
BEGIN
  SELECT s.Name FROM masters.state s WHERE s.ID = p_StateID;
END //
DELIMITER ;
