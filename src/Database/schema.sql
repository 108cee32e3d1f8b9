-- The question set database. Ids are INT (not INTEGER) primary keys: the program numbers them
-- itself, and INT columns read back as 32-bit integers. Set titles compare without regard to case,
-- as Access compares text.
CREATE TABLE tblqs (qs_id INT PRIMARY KEY, qsdes TEXT COLLATE NOCASE, qsdesl TEXT, sscr INT, cuto INT, active BOOLEAN, protect BOOLEAN);
CREATE TABLE tblarea (area_id INT PRIMARY KEY, qs_id INT, areaname TEXT, areaorder INT);
CREATE TABLE tblcategory (cat_id INT PRIMARY KEY, qs_id INT, area_id INT, catname TEXT, catorder INT, cutoff INT);
CREATE TABLE tblquestion (question_id INT PRIMARY KEY, cat_id INT, quest TEXT, questorder INT, advice TEXT, need TEXT, role INT);
CREATE TABLE tblrule (rule_id INT PRIMARY KEY, question_id INT, ruleno INT, rool TEXT);
CREATE TABLE tblaction (action_id INT PRIMARY KEY, question_id INT, suggestion TEXT);
CREATE TABLE tblquestionbank (qbank_id INT PRIMARY KEY, group_id INT, quest TEXT, advice TEXT, need TEXT);
CREATE TABLE tblquestionbankrule (rule_id INT PRIMARY KEY, qbank_id INT, ruleno INT, rool TEXT);
CREATE TABLE lookup_questionBankGroup (id INT PRIMARY KEY, DisplayValue TEXT);
CREATE TABLE lookup_mngrole (ID INT PRIMARY KEY, DisplayValue TEXT, DEACTIVATE BOOLEAN);
-- Reviews done with a question set, recorded by the review program.
CREATE TABLE tbldoneqs (done_id INT PRIMARY KEY, qs_id INT);
CREATE TABLE tblsesscore (done_id INT, score INT);

-- Row 0 is never listed; new question set ids are its maximum plus one.
INSERT INTO tblqs (qs_id, qsdes, sscr, cuto, active, protect) VALUES (0, '', 0, 0, 0, 1);
INSERT INTO lookup_questionBankGroup (id, DisplayValue) VALUES (1, 'General');
INSERT INTO lookup_mngrole (ID, DisplayValue, DEACTIVATE) VALUES (1, 'Manager', 0);
INSERT INTO lookup_mngrole (ID, DisplayValue, DEACTIVATE) VALUES (2, 'Team leader', 0);
INSERT INTO lookup_mngrole (ID, DisplayValue, DEACTIVATE) VALUES (3, 'Staff member', 0);
