-- Procedures of DAL Events: a user's calendar events. The event XML is
-- <Events><ID/><Title/><Place/><Description/><StartDateTime/><EndDateTime/></Events>.
DELIMITER //
CREATE OR REPLACE PROCEDURE eseller.GetAllEventsbyUserId(p_UserID INT)
BEGIN
  SELECT e.ID AS eventId, e.Title AS eventName, e.Description AS description, e.StartDateTime AS startDateTime,
         e.EndDateTime AS endDateTime, e.Place AS place
  FROM eseller.events e WHERE e.UserID = p_UserID AND e.IsDeleted = 0 ORDER BY e.StartDateTime;
END //
CREATE OR REPLACE PROCEDURE eseller.GetEventsbyUserIdandEventId(p_EventId INT, p_UserID INT)
BEGIN
  SELECT u.ID AS userid, u.Name AS username, u.EmailID AS useremailid, u.IsActive AS isactive, u.GroupID AS usergroupid,
         e.ID AS eventId, e.Title AS eventName, e.Description AS description, e.StartDateTime AS startDateTime,
         e.EndDateTime AS endDateTime, e.Place AS place
  FROM eseller.events e JOIN core.users u ON u.ID = e.UserID
  WHERE e.ID = p_EventId AND e.UserID = p_UserID AND e.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteEvents(p_eventId INT, p_userId INT)
BEGIN
  UPDATE eseller.events e SET e.IsDeleted = 1, e.ModifiedOn = NOW() WHERE e.ID = p_eventId AND e.UserID = p_userId AND e.IsDeleted = 0;
  SELECT p_eventId AS eventId, IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateEvents(p_events LONGTEXT, p_userId INT)
BEGIN
  -- Answers the event's ID, then resultId 1 (added), 2 (updated) or 0 (no title, or not the user's event).
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_events, '/Events/ID'), '') AS INT), 0);
  DECLARE v_title VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_events, '/Events/Title')));
  DECLARE v_result INT DEFAULT 0;
  IF v_title <> '' AND v_id = 0 THEN
    INSERT INTO eseller.events (UserID, Title, Place, Description, StartDateTime, EndDateTime)
    VALUES (p_userId, v_title, core.fn_XmlText(ExtractValue(p_events, '/Events/Place')), core.fn_XmlText(ExtractValue(p_events, '/Events/Description')),
            core.fn_ParseDate(ExtractValue(p_events, '/Events/StartDateTime')), core.fn_ParseDate(ExtractValue(p_events, '/Events/EndDateTime')));
    SET v_id = LAST_INSERT_ID(), v_result = 1;
  ELSEIF v_title <> '' AND EXISTS (SELECT 1 FROM eseller.events e WHERE e.ID = v_id AND e.UserID = p_userId AND e.IsDeleted = 0) THEN
    UPDATE eseller.events e SET e.Title = v_title, e.Place = core.fn_XmlText(ExtractValue(p_events, '/Events/Place')),
           e.Description = core.fn_XmlText(ExtractValue(p_events, '/Events/Description')),
           e.StartDateTime = core.fn_ParseDate(ExtractValue(p_events, '/Events/StartDateTime')),
           e.EndDateTime = core.fn_ParseDate(ExtractValue(p_events, '/Events/EndDateTime')), e.ModifiedOn = NOW()
    WHERE e.ID = v_id;
    SET v_result = 2;
  END IF;
  SELECT v_id AS eventId, v_result AS resultId;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateEvents(p_events LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_events, '/Events/ID'), '') AS INT), 0);
  UPDATE eseller.events e SET e.Title = core.fn_XmlText(ExtractValue(p_events, '/Events/Title')), e.Place = core.fn_XmlText(ExtractValue(p_events, '/Events/Place')),
         e.Description = core.fn_XmlText(ExtractValue(p_events, '/Events/Description')),
         e.StartDateTime = core.fn_ParseDate(ExtractValue(p_events, '/Events/StartDateTime')),
         e.EndDateTime = core.fn_ParseDate(ExtractValue(p_events, '/Events/EndDateTime')), e.ModifiedOn = NOW()
  WHERE e.ID = v_id AND e.UserID = p_userId AND e.IsDeleted = 0;
  SELECT e.ID AS eventId, e.Title AS eventName, e.Description AS description, e.StartDateTime AS startDateTime,
         e.EndDateTime AS endDateTime, e.Place AS place, 2 AS resultId
  FROM eseller.events e WHERE e.ID = v_id AND e.UserID = p_userId AND e.IsDeleted = 0;
END //
DELIMITER ;
