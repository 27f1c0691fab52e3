-- Configure.sdf (<root>\SysavelES\Configure.sdf): settings, repositories, PropertyConv.
CREATE TABLE settings (name nvarchar(100) NOT NULL PRIMARY KEY, value nvarchar(4000) NOT NULL,
  contents nvarchar(200), created datetime, modified datetime);
CREATE TABLE repositories (code nvarchar(50) NOT NULL PRIMARY KEY, title nvarchar(100), installed int,
  question_path nvarchar(500), my_question_path nvarchar(500), print_path nvarchar(500),
  my_print_path nvarchar(500), image_path nvarchar(500));
-- columns 3 and 4 are read by position (ClsDB.ConvertItemValue): the stored value is code.Substring(2) + "|" + name
CREATE TABLE PropertyConv (id INTEGER PRIMARY KEY, bunrui nvarchar(100), kigo nvarchar(100),
  name nvarchar(200), code nvarchar(200));

INSERT INTO settings (name, value, contents) VALUES ('CurrentKyoka', 'MATH', '算数');
INSERT INTO settings (name, value) VALUES ('Sushiki30', 'ON');
INSERT INTO settings (name, value) VALUES ('QuestionGridSave', 'OFF');
INSERT INTO repositories (code, title, installed) VALUES ('MATH', '算数', 1);
INSERT INTO repositories (code, title, installed) VALUES ('SCIENCE', '理科', 1);
-- the codes the admin question CSV import converts (Form_KanriMenu 問題CSVファイル登録)
INSERT INTO PropertyConv (bunrui, kigo, name, code) VALUES
 ('教科・科目', 'M', '算数', '0101'),
 ('学校種', 'E', '小学校', '0101'),
 ('収録冊子（分類）', 'T', '教科書', '0101'),
 ('出題形式', '1', '選択', '0101');
