-- The software configuration database (Data/BIMCConfig.db, CoreSetting.DatabaseConfigPath) that
-- SoftwareConfigService loads into the managers: the tables and columns its DbSql queries read, with
-- the rows of five component kinds (column, beam, slab, wall, door). Flags are 1/0; component types are the
-- numbers of ComponentType (Zhu 50011, Liang 50015, Ban 50018, Qiang 50026, Men 50028). A property item names no
-- calculator: the engine takes the calculators exported for its type and code (the wall's L, SL, SR).

CREATE TABLE ComponentGroup (GID INTEGER, Name TEXT, ShowOrder INTEGER);
INSERT INTO ComponentGroup VALUES (4, '柱', 1), (5, '梁', 2), (6, '板', 3), (8, '墙', 4), (9, '门窗', 5);

CREATE TABLE ComponentClass (TypeId INTEGER, GID INTEGER, Name TEXT, Enable INTEGER, DefaultDefName TEXT,
                             Image INTEGER, OrderIndex INTEGER, ComponentType INTEGER, UsedFlag INTEGER);
INSERT INTO ComponentClass VALUES
  (50011, 4, '柱', 1, 'Z-1', 0, 1, 2, 1),
  (50015, 5, '梁', 1, 'L-1', 0, 2, 2, 1),
  (50018, 6, '板', 1, 'B-1', 0, 3, 2, 1),
  (50026, 8, '墙', 1, 'Q-1', 0, 4, 1, 1),
  (50028, 9, '门', 1, 'M-1', 0, 5, 1, 1);

CREATE TABLE PropertyGroup (GID INTEGER, Name TEXT);
INSERT INTO PropertyGroup VALUES (1, '物理属性'), (2, '几何属性'), (3, '构造属性'), (4, '计算属性');

CREATE TABLE ComponentProperty (PID INTEGER, TypeId INTEGER, PCode TEXT, PName TEXT, PUnit TEXT, DataType INTEGER,
                                ControlType INTEGER, ValidateExpr TEXT, InvalidMsg TEXT, HintMsg TEXT, OrderIndex INTEGER,
                                GID INTEGER, UseInBillRationExp INTEGER, AffectDrawChange INTEGER, WhoDecideFlag INTEGER,
                                QuantityItemIdList TEXT, CalculationExpress TEXT, IsEnable INTEGER, Editable INTEGER,
                                PickList TEXT, UsedFlag INTEGER);
INSERT INTO ComponentProperty VALUES
  (1, 50026, 'HD', '厚度', 'mm', 7, 1, '', '', '墙的厚度', 1, 2, 1, 1, 1, '1', '1:HD*0.001', 1, 1, '', 1),
  (2, 50026, 'CZ', '材质', '', 11, 2, '', '', '墙的材质', 2, 1, 1, 0, 1, '', '', 1, 1, '混凝土|砖|砌块', 1),
  (3, 50011, 'JMKD', '截面宽度', 'mm', 7, 1, '', '', '', 1, 2, 1, 1, 1, '', '', 1, 1, '', 1),
  (4, 50015, 'JMGD', '截面高度', 'mm', 7, 1, '', '', '', 1, 2, 1, 1, 1, '', '', 1, 1, '', 1),
  (5, 50018, 'BH', '板厚', 'mm', 7, 1, '', '', '', 1, 2, 1, 1, 1, '', '', 1, 1, '', 1),
  (6, 50026, 'L', '长度', 'mm', 7, 1, '', '', '墙中心线的长度', 3, 4, 1, 0, 3, '', '', 1, 0, '', 1),
  (7, 50026, 'SL', '左侧面积', 'mm2', 7, 1, '', '', '墙左侧面的面积', 4, 4, 1, 0, 3, '2', '', 1, 0, '', 1),
  (8, 50026, 'SR', '右侧面积', 'mm2', 7, 1, '', '', '墙右侧面的面积', 5, 4, 1, 0, 3, '2', '', 1, 0, '', 1);

CREATE TABLE PropertyShow (ID INTEGER, CidPcode TEXT, CidPName TEXT, PropType TEXT, ISCheck INTEGER, ProCode TEXT);
INSERT INTO PropertyShow VALUES (1, 'HD', '厚度', 'Model', 1, '墙');

CREATE TABLE ZhuangJiProperty (StruType INTEGER, PCode TEXT, PName TEXT, CalExpr TEXT, PUnit TEXT);

CREATE TABLE ConstructType (TypeId INTEGER, AutoId INTEGER, Pcode TEXT, PName TEXT, ComponentType INTEGER);
INSERT INTO ConstructType VALUES (50011, 16, 'KZ', '框架柱', 2), (50011, 18, 'Z', '普通柱', 2);

CREATE TABLE LocalRule (RuleID INTEGER, RuleCode TEXT, RuleName TEXT, CompOrPlanCode TEXT, Condition TEXT, Value2Set REAL);
INSERT INTO LocalRule VALUES (1, 'QTBHD', '砌体墙最小厚度', '墙', '砌块,砖', 120);

CREATE TABLE MeasureItem (NID INTEGER, NAME TEXT, TYBH TEXT, Dfbh TEXT);
INSERT INTO MeasureItem VALUES (1, '模板', '011702', ''), (2, '脚手架', '011701', '');

CREATE TABLE ModelCheckItem (CheckItem TEXT, Code TEXT, Category TEXT, IsChecked INTEGER, Enable INTEGER, Description TEXT,
                             Accuracy REAL, IsReadOnly INTEGER, AccuracyExplanation TEXT);
INSERT INTO ModelCheckItem VALUES ('构件重叠', 'CD', '几何', 1, 1, '同类构件相互重叠', 10, 0, '重叠长度大于该值(mm)时报告'),
  ('墙面积', 'QMJ', '墙', 0, 1, '墙的立面面积（长度×高度）过小', 0.1, 0, '面积小于该值(m²)时报告'),
  ('墙高', 'QG', '墙', 1, 1, '墙底不在所属楼层的标高上，或墙顶高出上一楼层', 10, 0, '相差大于该值(mm)时报告'),
  ('梁最小跨度', 'LZXKD', '梁', 0, 1, '梁的长度过小', 300, 0, '跨度小于该值(mm)时报告'),
  ('梁最大跨度', 'LZDKD', '梁', 0, 1, '梁的长度过大', 12000, 0, '跨度大于该值(mm)时报告'),
  ('房间最大净面积', 'FJZDMJ', '房间', 0, 1, '房间的底面积过大', 500, 0, '面积大于该值(m²)时报告'),
  ('板最小宽度', 'BZXKD', '板', 0, 1, '板的水平尺寸过小', 100, 0, '宽度小于该值(mm)时报告'),
  ('板最小厚度', 'BZXHD', '板', 0, 1, '板的厚度过小', 50, 0, '厚度小于该值(mm)时报告'),
  ('阳台底面', 'YTPZ', '阳台', 0, 1, '阳台的底面须水平', 0, 1, ''),
  ('飘窗底面', 'PCPZ', '飘窗', 0, 1, '飘窗的底面须水平', 0, 1, '');

CREATE TABLE ProjectAttribute (PID INTEGER, Code TEXT, Name TEXT, Unit TEXT, DataType INTEGER, PickList TEXT, ValidateExpr TEXT,
                               InvalidMsg TEXT, DefVal TEXT, Remark TEXT, IsPrjCharacter INTEGER, SortNum INTEGER, Explain TEXT,
                               IsRequired INTEGER, ShowOut INTEGER, SpeciType INTEGER, SortStandard TEXT);
INSERT INTO ProjectAttribute VALUES
  (1, 'ProjectName', '工程名称', '', 11, '', '', '', '', '', 0, 1, '', 1, 1, 0, ''),
  (2, 'DefBillTemplate', '计算规则', '', 11, 'GB50500-2013', '', '', 'GB50500-2013', '', 0, 2, '', 1, 0, 0, ''),
  (3, 'QdBillTemplate', '清单规则', '', 11, 'GB50500-2013', '', '', 'GB50500-2013', '', 0, 3, '', 1, 0, 0, '');

CREATE TABLE Stratum (Id INTEGER, name TEXT, IsRock INTEGER, DiaHs TEXT, DeepHs TEXT, WetHs INTEGER);
INSERT INTO Stratum VALUES (1, '普通土', 0, '', '', 0), (2, '软质岩', 1, '', '', 0);

CREATE TABLE StructureCl (Id INTEGER, Layer TEXT, CompName TEXT, Cl TEXT, JBZZ TEXT, SXLX TEXT, QTCL TEXT, CLMC TEXT);
INSERT INTO StructureCl VALUES (1, '全部楼层', '柱', '现浇混凝土', 'C30', '', '', '混凝土');
CREATE TABLE StructureJdff (Id INTEGER, Layer TEXT, CompName TEXT, ConstructType TEXT, Jdff TEXT);
INSERT INTO StructureJdff VALUES (1, '全部楼层', '柱', '框架柱', '绑扎');
CREATE TABLE StructureKz (Id INTEGER, Layer TEXT, CompName TEXT, Kzdj TEXT, ConstructType TEXT);
INSERT INTO StructureKz VALUES (1, '全部楼层', '柱', '3', '框架柱');

CREATE TABLE ParameterRule (Id INTEGER, TypeId INTEGER, Name TEXT, Material TEXT, ConstructType TEXT, PlanePos TEXT, QtyCode TEXT,
                            RuleList TEXT, OrderTerm TEXT, RuleName TEXT, RuleExplain TEXT, BillRuleVal INTEGER, BillThreshold REAL,
                            BillParam REAL, Valid INTEGER, Remark TEXT, RationRuleVal INTEGER, RationThreshold REAL, RationParam REAL);
INSERT INTO ParameterRule VALUES
  (1, 50026, '墙高', '不选', '', '不选', 'QG', '算至梁底' || char(10) || '算至板底', '', '墙高计算', '墙高算至梁底或板底', 1, NULL, NULL, 1, '', 1, NULL, NULL);

CREATE TABLE QuantityRule (Id INTEGER, TypeId INTEGER, Name TEXT, ComponentName TEXT, Material TEXT, PlanePos TEXT);
INSERT INTO QuantityRule VALUES (1, 50026, '墙体积', '墙', '不选', '不选'), (2, 50026, '墙面积', '墙', '不选', '不选');

CREATE TABLE DeductionRule (Id INTEGER, TypeId INTEGER, RuleList TEXT, RuleExplain TEXT, BillRuleVal INTEGER, RationRuleVal INTEGER,
                            MultiFloor INTEGER, qtyLabelstring TEXT, disArr TEXT, DedTypeId INTEGER, DedMode INTEGER, nOrder INTEGER);
-- A deduction rule names the deduction (qtyLabelstring: the code its calculator is exported under, e.g. WVAAZM: the
-- wall less the faces of its openings) and the quantities it takes from (disArr: property codes).
INSERT INTO DeductionRule VALUES
  (1, 1, '扣门/不扣门', '扣除门洞所占体积', 1, 1, 0, 'V', 'V', 50028, 1, 1),
  (2, 2, '扣门/不扣门', '墙侧面积扣除门洞所占面积', 1, 1, 0, 'WVAAZM', 'SL,SR', 50028, 1, 2);

CREATE TABLE PriorityDetail (Id INTEGER, PriorityDetail TEXT);
INSERT INTO PriorityDetail VALUES (1, '柱>梁>板>墙');
