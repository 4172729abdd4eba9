-- The default model-mapping plan (Data/ModelMapping/ModelMapping.db) that CommonIoService reads when a
-- project or the user's plan folder has no mapping rules: which Revit names map to which component, and
-- the (empty) material rules.
CREATE TABLE COMPONENT_RULE (BIMNAME TEXT, REVITKEY TEXT, GROUPNAME TEXT);
INSERT INTO COMPONENT_RULE VALUES ('墙', '墙', '墙'), ('柱', '柱', '柱'), ('梁', '梁', '梁'), ('板', '板', '板'), ('门', '门', '门窗'),
  ('窗', '窗', '门窗');
CREATE TABLE MATERIAL_RULE_TYPE (TYPE INTEGER, USAGE INTEGER, LEVEL INTEGER);
CREATE TABLE MATERIAL_RULE_PROP (COMPONENTNAMES TEXT, PROPERTYNAMES TEXT, TYPE TEXT);
CREATE TABLE MATERIAL_RULE_TYPE_PROP (COMPONENTNAMES TEXT, PROPERTYNAMES TEXT, TYPE TEXT);
CREATE TABLE MATERIAL_RULE_FAMILY (TYPE TEXT, COMPONENTNAMES TEXT, EXAMPLENAME TEXT, SPILTCHAR TEXT);
