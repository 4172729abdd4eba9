-- The work-method templates of the bill template GB50500-2013 (Rules/Method/MethodOfWork_GB50500-2013.db)
-- that SoftwareDataService.LoadMethodTemplate reads through CommonIoService: the same tables a project
-- file keeps its templates in. isDefault: 0 plain, 1 parameter template, 2 default template; itType: 0 bill
-- item, 1 quota item, 2 item taken from another library. A method item's quantity (info) and a feature's variable are
-- codes of properties the software data lists for the template's component.
CREATE TABLE RevitModel_UserQdMethodTemplate (createdDate TEXT, methodName TEXT, component TEXT, lstId TEXT, judgeCondition TEXT,
                                              propType TEXT, techDescription TEXT, qdDb TEXT, isDefault INTEGER);
INSERT INTO RevitModel_UserQdMethodTemplate VALUES ('2016-01-01', '混凝土柱', '柱', '1', '', 'Model', '现浇混凝土柱', 'GB50500-2013', 2);
CREATE TABLE RevitModel_UserQdMethodQdItem (methodName TEXT, methodItemId INTEGER, numText TEXT, name TEXT, unit TEXT, info TEXT,
                                            relatedComponent TEXT, itType TEXT);
INSERT INTO RevitModel_UserQdMethodQdItem VALUES ('混凝土柱', 1, '010502001', '矩形柱', 'm3', 'Vm', '柱', '0');
CREATE TABLE RevitModel_UserQdMethodDeItem (methodItemId INTEGER, relatedItemId INTEGER, numText TEXT, name TEXT, unit TEXT, info TEXT,
                                            codeConversions TEXT, assignedConversion TEXT, itType TEXT, csType INTEGER);
INSERT INTO RevitModel_UserQdMethodDeItem VALUES (1, 1, '5-1-1', '现浇混凝土柱', 'm3', 'Vm', '', '', '1', 0);
CREATE TABLE RevitModel_UserQdMethodFeature (id INTEGER, methodItemId INTEGER, itemWJZH INTEGER, feature TEXT, variable TEXT,
                                             mergeCondition TEXT, isOut INTEGER, featureId INTEGER);
INSERT INTO RevitModel_UserQdMethodFeature VALUES (1, 1, 1, '1.截面宽度', 'JMKD', '', 1, 1);
CREATE TABLE RevitModel_UserDeMethodTemplate (createdDate TEXT, methodName TEXT, component TEXT, lstId TEXT, judgeCondition TEXT,
                                              propType TEXT, techDescription TEXT, materials TEXT, reference TEXT, note TEXT, isDefault INTEGER);
INSERT INTO RevitModel_UserDeMethodTemplate VALUES ('2016-01-01', '混凝土柱', '柱', '2', '', 'Model', '现浇混凝土柱', '混凝土', '', '', 2);
CREATE TABLE RevitModel_UserDeMethodDeItem (methodItemId INTEGER, numText TEXT, name TEXT, unit TEXT, info TEXT, codes TEXT,
                                            assignedCsDef TEXT, relatedComponent TEXT, itType TEXT, csType INTEGER);
INSERT INTO RevitModel_UserDeMethodDeItem VALUES (2, '5-1-1', '现浇混凝土柱', 'm3', 'Vm', '', '', '柱', '1', 0);
