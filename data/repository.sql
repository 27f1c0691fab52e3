-- Repository.sdf: the same tables, in the same column order, in every copy
-- (<K>\Repository.sdf provided, <K>\Current\Repository.sdf working, <K>\<user>\Repository.sdf own data).
CREATE TABLE questions (id int NOT NULL PRIMARY KEY, title nvarchar(100), category_code nvarchar(100),
  my_flg nvarchar(50), created datetime, modified datetime, filename nvarchar(200), uppdate int);
CREATE TABLE property_types (id int NOT NULL PRIMARY KEY, name nvarchar(100), input_method nvarchar(50),
  input_option nvarchar(4000), auth int, memo nvarchar(200), seq int, regist int, search int, grid int);
CREATE TABLE property_values (id INTEGER PRIMARY KEY, question_id int NOT NULL, type_id int NOT NULL,
  value nvarchar(300), created datetime, modified datetime);
CREATE TABLE prints (id int NOT NULL PRIMARY KEY, title nvarchar(200), directory_code nvarchar(100),
  category_code nvarchar(100), template_id int, name_id int, my_flg nvarchar(50), created datetime,
  modified datetime, filename nvarchar(200), name_col_id int, name_ans_id int);
CREATE TABLE print_list (print_id int, sort int, question_id int, created datetime, modified datetime);
CREATE TABLE names (id int NOT NULL PRIMARY KEY, title nvarchar(100), path nvarchar(500), sort int,
  created datetime, modified datetime);
CREATE TABLE templates (id int NOT NULL PRIMARY KEY, title nvarchar(100), path nvarchar(500), sort int,
  created datetime, modified datetime);
