-- Seed of every Repository.sdf: the property types (GridTbl gets one K<id> column per type),
-- the name columns the print import names (1000, 1006) and one print template.
INSERT INTO property_types (id, name, input_method, input_option, seq, regist, search, grid) VALUES
 (1001, '教科・科目', 'text', NULL, 1, 0, 0, 0),
 (1002, '領域', 'radio', 'エネルギー|粒子|生命|地球', 2, 1, 1, 1),
 (1003, '学校種', 'combo', '小学校|中学校', 3, 0, 0, 0),
 (1004, '収録冊子（年度）', 'text', NULL, 4, 0, 1, 0),
 (1005, '収録冊子（分類）', 'check', '教科書|ワーク|テスト', 5, 0, 1, 0),
 (1006, '収録冊子（名称）', 'combo', NULL, 6, 0, 0, 0),
 (1007, 'ページ', 'text', NULL, 7, 0, 1, 0),
 (1008, '問題種', 'text', NULL, 8, 0, 0, 0),
 (1010, '問題番号', 'text', NULL, 10, 0, 0, 0),
 (1011, '学年・教科', 'combo', NULL, 11, 0, 0, 0),
 (1012, '著作権', 'text', NULL, 12, 0, 0, 0),
 (1016, '分野', 'text', NULL, 16, 0, 0, 1),
 (1017, '大単元名', 'combo', NULL, 17, 1, 1, 1),
 (1018, '小単元名', 'combo', NULL, 18, 1, 1, 1),
 (1021, 'キーワード', 'text', NULL, 21, 1, 1, 1),
 (1022, '型', 'text', NULL, 22, 0, 0, 0),
 (1025, 'ヒント', 'text', NULL, 25, 0, 0, 0),
 (1026, '考え方', 'text', NULL, 26, 0, 0, 0),
 (1027, '手書き解答', 'text', NULL, 27, 0, 0, 0),
 (1028, '手書き考え方', 'text', NULL, 28, 0, 0, 0),
 (1030, '学年', 'combo', '小1|小2|小3|小4|小5|小6', 15, 1, 1, 1),
 (1031, '出題形式', 'radio', '選択|短答|記述|作図', 31, 1, 1, 1),
 (1032, '評価規準', 'check', '知識・技能|思考・判断・表現', 32, 1, 1, 1);
INSERT INTO names (id, title, path, sort) VALUES
 (1000, '指定なし', '', 1),
 (1006, '解答', '{root}\SysavelES\{K}\names\解答.docx', 2);
INSERT INTO templates (id, title, path, sort) VALUES
 (1001, '標準', '{root}\SysavelES\{K}\templates\標準.docx', 1);
