-- Ixlelin ロールマスタ画面 UID02603A のテーブルと初期データ
DROP TABLE IF EXISTS ZNROLETM, ZNUSRDFM, ZNVARTBM, ZNCFGTBM, ZNRIGHTM, ZNUSERTM, ZNLIVETM, ZNCAPTNM, ZNSQLSTM, ZNCDFTM;

CREATE TABLE ZNROLETM (ROLE_CODE varchar(10) PRIMARY KEY, ROLE_NAME01 varchar(40), ZADD_DATE timestamp, ZCHG_DATE timestamp,
	ZADD_USER varchar(20), ZCHG_USER varchar(20), ZSECURITY_CODE1 varchar(20) DEFAULT '', ZSECURITY_CODE2 varchar(20) DEFAULT '',
	ZSECURITY_CODE3 varchar(20) DEFAULT '', ZSECURITY_CODE4 varchar(20) DEFAULT '', ZSECURITY_CODE5 varchar(20) DEFAULT '',
	ZSECURITY_CODE6 varchar(20) DEFAULT '', ZSECURITY_RIGHT int DEFAULT 0);
CREATE TABLE ZNUSRDFM (ROLE_CODE varchar(10), LOGON_ID varchar(20), UID_CODE varchar(20), USRDF_CODE varchar(40), USRDF_DATA varchar(200),
	USRDF_NAME01 varchar(40), USRDF_NAME02 varchar(40), ACTIVE_BIT boolean DEFAULT false, PRIMARY KEY (ROLE_CODE, LOGON_ID, UID_CODE, USRDF_CODE));
CREATE TABLE ZNVARTBM (ROLE_CODE varchar(10), LOGON_ID varchar(20), VART_CODE varchar(40), VART_VALUE varchar(200),
	VART_NAME01 varchar(40), VART_NAME02 varchar(40), ACTIVE_BIT boolean DEFAULT false, PRIMARY KEY (ROLE_CODE, LOGON_ID, VART_CODE));
CREATE TABLE ZNCFGTBM (ROLE_CODE varchar(10), LOGON_ID varchar(20), VART_CODE varchar(40), VART_VALUE varchar(200), VART_NAME01 varchar(40),
	VART_NAME02 varchar(40), VART_CLASS_CODE varchar(8), VART_TP_CODE varchar(8), ACTIVE_BIT boolean DEFAULT false,
	PRIMARY KEY (ROLE_CODE, LOGON_ID, VART_CODE));
CREATE TABLE ZNRIGHTM (ROLE_CODE varchar(10), LOGON_ID varchar(20), UID_CODE varchar(20), ALLOW_ACCESS boolean DEFAULT false,
	ALLOW_ADDNEW boolean DEFAULT false, ALLOW_UPDATE boolean DEFAULT false, ALLOW_DELETE boolean DEFAULT false,
	ALLOW_POSTE boolean DEFAULT false, ALLOW_SECURITY_CODE boolean DEFAULT false, PRIMARY KEY (ROLE_CODE, LOGON_ID, UID_CODE));
CREATE TABLE ZNUSERTM (LOGON_ID varchar(20) PRIMARY KEY, ROLE_CODE varchar(10), SECURITY_CODE1 varchar(20) DEFAULT '',
	SECURITY_CODE2 varchar(20) DEFAULT '', SECURITY_CODE3 varchar(20) DEFAULT '', SECURITY_CODE4 varchar(20) DEFAULT '',
	SECURITY_CODE5 varchar(20) DEFAULT '', SECURITY_CODE6 varchar(20) DEFAULT '', SECURITY_RIGHT int DEFAULT 0);
CREATE TABLE ZNLIVETM (ZZLIVE_BLOCK varchar(40) PRIMARY KEY, LOGON_ID varchar(20), LOGON_LANG varchar(8));
CREATE TABLE ZNCAPTNM (UID_CODE varchar(20), LABEL_ID varchar(40), CAPTION varchar(200), PRIMARY KEY (UID_CODE, LABEL_ID));
CREATE TABLE ZNSQLSTM (USQL_CODE varchar(20) PRIMARY KEY, SQL_COLUMNS varchar(1000), SQL_FROM varchar(1000));
CREATE TABLE ZNCDFTM (UID_CODE varchar(20), CDF_CODE varchar(40), CDF_TP_CODE varchar(2), CDF_NAME01 varchar(40), CDF_LENGTH int,
	DECIMAL_POINT int, STATUS_CODE varchar(40), COLUMN_NULLABLE boolean DEFAULT true, LABEL_ID varchar(40), ORDINAL int,
	PRIMARY KEY (UID_CODE, CDF_CODE));

INSERT INTO ZNROLETM (ROLE_CODE, ROLE_NAME01, ZADD_DATE, ZADD_USER, ZSECURITY_RIGHT) VALUES
	('UXDefault', '既定値', now(), 'ADMIN', 0), ('ADMIN', '管理者', now(), 'ADMIN', 0);
INSERT INTO ZNUSERTM (LOGON_ID, ROLE_CODE, SECURITY_RIGHT) VALUES ('ADMIN', 'ADMIN', 100);
-- ログオン画面は本製品に含まれないため、この行がサインイン済みのセッションの代わりとなる
INSERT INTO ZNLIVETM VALUES ('ADMIN01', 'ADMIN', 'JP');
INSERT INTO ZNRIGHTM VALUES ('ADMIN', 'Everyone', 'UID02603A', true, true, true, true, true, true),
	('UXDefault', 'Everyone', 'UID02603A', true, false, false, false, false, false);
INSERT INTO ZNUSRDFM VALUES ('UXDefault', 'Everyone', 'UID02603A', 'ROLE_NAME01', '新しいロール', 'ロール名', '', true);
INSERT INTO ZNVARTBM VALUES ('UXDefault', 'Everyone', 'ZZPAGE_SIZE', '15', '表示件数', '', true);
INSERT INTO ZNCFGTBM VALUES ('UXDefault', 'Everyone', 'ZZOrderByAsc', 'YES', '昇順', '', 'USR', 'L', true);
INSERT INTO ZNSQLSTM VALUES ('QID02603A', 'ZNROLETM.ROLE_CODE;ZNROLETM.ROLE_NAME01', 'ZNROLETM');
INSERT INTO ZNCAPTNM VALUES
	('UID02603A', 'lbl_UID02603A', 'ロールマスタ'), ('UID02603A', 'lbl_ROLE_CODE', 'ロールコード'), ('UID02603A', 'lbl_ROLE_NAME01', 'ロール名'),
	('UID02603A', 'lbl_ZZLOOKUP_ANY_COLUMN', 'すべての項目'), ('UID02603A', 'lbl_USECURITY_CODE1', 'セキュリティ1'),
	('UID02603A', 'lbl_USECURITY_CODE2', 'セキュリティ2'), ('UID02603A', 'lbl_USECURITY_CODE3', 'セキュリティ3'),
	('UID02603A', 'lbl_USECURITY_CODE4', 'セキュリティ4'), ('UID02603A', 'lbl_USECURITY_CODE5', 'セキュリティ5'),
	('UID02603A', 'lbl_USECURITY_CODE6', 'セキュリティ6'), ('UID02603A', 'lbl_USECURITY_RIGHT', 'セキュリティ権限'),
	('UID02603A', 'lbl_USTAGE_CODE', 'ステージ'), ('UID02603A', 'lbl_UZADD_DATE', '登録日'), ('UID02603A', 'lbl_UZADD_USER', '登録ユーザー'),
	('UID02603A', 'lbl_UZCHG_DATE', '変更日'), ('UID02603A', 'lbl_UZCHG_USER', '変更ユーザー'), ('UID02603A', 'lbl_UXDIR_CODE', 'フォルダ'),
	('UID02603A', 'lbl_XUID_CODE', '画面ID'), ('UID02603A', 'btn_FIRST', '先頭'), ('UID02603A', 'btn_PREV', '前へ'),
	('UID02603A', 'btn_NEXT', '次へ'), ('UID02603A', 'btn_LAST', '最後'), ('UID02603A', 'btn_NEW', '新規'), ('UID02603A', 'btn_EDIT', '修正'),
	('UID02603A', 'btn_DELETE', '削除'), ('UID02603A', 'btn_SAVE', '保存'), ('UID02603A', 'btn_CANCEL', '取消'),
	('UID02603A', 'btn_LOOKUP', '検索'), ('UID02603A', 'DataMiss', 'を入力してください'), ('UID02603A', 'DataExist', 'は既に存在します'),
	('UID02603A', 'DataEOF', '最後のデータです'), ('UID02603A', 'DataBOF', '最初のデータです'), ('UID02603A', 'DataBlank', 'データがありません'),
	('UID02603A', 'DataNotFd', 'データが見つかりません'), ('UID02603A', 'SystemError', 'システムエラーが発生しました'),
	('UID02603A', 'NotAccessRight', '参照権限がありません'),
	('UID02603A', 'NotAddnewRight', '登録権限がありません'), ('UID02603A', 'NotUpdateRight', '更新権限がありません'),
	('UID02603A', 'NotDeleteRight', '削除権限がありません');
