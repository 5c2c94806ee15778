/*
 * Drives the role model UID02603AM directly and checks the error lists, stored rows and browse
 * results it yields. Model opens a writable StreamContext, wires it into a new model with
 * ZZLiveBlock "L" and the given logon, then calls Initialize. Each context is kept so Dispose
 * closes them all. Errors flattens an entity's LogisticException list into "Name:Logistic" pairs
 * joined by commas, so an empty string means no error.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
	/// <summary>
	/// UID02603AM の規則（コントローラと同じく Trans、ZZLiveBlock、ZZLOGON_ID、Initialize の後に呼ぶ）
	/// </summary>
	public class ModelTests : DbTest, IDisposable
	{
		/// <summary>
		/// Overwritten by each Model call, so a commit after a later Model call commits that later
		/// context, not the earlier ones.
		/// </summary>
		private StreamContext _Trans;
		private List<StreamContext> _Contexts = new List<StreamContext>();

		public void Dispose()
		{
			// Contexts are closed without a commit, so work a test leaves uncommitted is dropped,
			// as StreamTests expects of Close.
			_Contexts.ForEach(delegate(StreamContext trans) { trans.Close(); });
		}

		private UID02603AM Model(String logon)
		{
			_Trans = new StreamContext("IXLELIN");
			_Trans.Writeable = true;
			_Contexts.Add(_Trans);
			UID02603AM model = new UID02603AM();
			model.Trans = _Trans;
			model.ZZLiveBlock = "L";
			model.ZZLOGON_ID = logon;
			model.Initialize();
			return model;
		}

		private static UID02603AE Role(String code, String name)
		{
			UID02603AE entity = new UID02603AE();
			entity.ROLE_CODE = code;
			entity.ROLE_NAME01 = name;
			return entity;
		}

		private static String Errors(UID02603AE entity)
		{
			List<String> errors = new List<String>();
			foreach (LogisticException ex in entity.Exceptions)
			{
				errors.Add(ex.Name + ":" + ex.Logistic);
			}
			return String.Join(",", errors);
		}

		private UID02603AE Retrieve(UID02603AM model, String code, String from)
		{
			XEventArgs args = new XEventArgs();
			args.UDEF_CODE = code;
			// The role passed in carries only the starting ROLE_CODE; UDEF_CODE picks the move,
			// such as FIRST, NEXT, PREV or LAST.
			return model.Retrieves(args, Role(from, ""));
		}

		[Fact]
		public void RefusedRightsGiveTheirErrors()
		{
			// U1's role UXDefault gets no add, update or delete rights here. NONE has no role row,
			// so even ADMIN updating it gets DataNotFd, and U2 with role NONE cannot access the
			// screen.
			Exec("INSERT INTO ZNUSERTM (LOGON_ID, ROLE_CODE) VALUES ('U1', 'UXDefault'), ('U2', 'NONE')");
			UID02603AM model = Model("U1");
			Assert.Equal("UID02603A:NotAddnewRight", Errors(model.AddNew(Role("S", "s"))));
			Assert.Equal("UID02603A:NotUpdateRight", Errors(model.Update(Role("ADMIN", "a"))));
			Assert.Equal("UID02603A:NotDeleteRight", Errors(model.Delete(Role("ADMIN", "a"))));
			Assert.Equal("ROLE_CODE:DataNotFd", Errors(Model("ADMIN").Update(Role("NONE", "n"))));
			Assert.Equal("UID02603A:NotAccessRight", Errors(Retrieve(Model("U2"), "FIRST", "")));
			// A ZNRIGHTM row that sets only role, logon and screen still leaves U1 with
			// NotAccessRight.
			Exec("INSERT INTO ZNRIGHTM (ROLE_CODE, LOGON_ID, UID_CODE) VALUES ('UXDefault', 'U1', 'UID02603A')");
			Assert.Equal("UID02603A:NotAccessRight", Errors(Retrieve(Model("U1"), "FIRST", "")));
		}

		[Fact]
		public void AddNewChecksCodeNameAndExistence()
		{
			UID02603AM model = Model("ADMIN");
			// A code of a single space is reported as DataMiss, the same as an empty name.
			Assert.Equal("ROLE_CODE:DataMiss", Errors(model.AddNew(Role(" ", "s"))));
			Assert.Equal("ROLE_NAME01:DataMiss", Errors(model.AddNew(Role("S", ""))));
			Assert.Equal("ROLE_CODE:DataExist", Errors(model.AddNew(Role("ADMIN", "a"))));
		}

		[Fact]
		public void AddNewCopiesUXDefaultRowsAndDeleteRemovesThem()
		{
			// Giving every user SECURITY_CODE2 S2 lets the test see the adding user's code copied
			// into the new role's ZSECURITY_CODE2.
			Exec("UPDATE ZNUSERTM SET SECURITY_CODE2 = 'S2'");
			UID02603AE role = Model("ADMIN").AddNew(Role("SALES", "営業"));
			// Value reads through a fresh StreamContext, so the add is committed and closed before
			// checking.
			_Trans.Commit();
			_Trans.Close();
			Assert.Equal("", Errors(role));
			// Expects security code S2, security right 100 and ADMIN as the adding user.
			Assert.Equal("S2/100/ADMIN", Value("SELECT ZSECURITY_CODE2 || '/' || ZSECURITY_RIGHT || '/' || ZADD_USER FROM ZNROLETM WHERE ROLE_CODE = 'SALES'"));
			// Sums four counts, one per table the add is expected to fill for SALES: each row must
			// be inactive, or lack access and update, and carry the values shown, so 4 means one
			// such row in each table.
			String copied = "SELECT (SELECT COUNT(*) FROM ZNUSRDFM WHERE ROLE_CODE = 'SALES' AND NOT ACTIVE_BIT AND USRDF_DATA = '新しいロール')"
				+ " + (SELECT COUNT(*) FROM ZNVARTBM WHERE ROLE_CODE = 'SALES' AND NOT ACTIVE_BIT AND VART_VALUE = '15')"
				+ " + (SELECT COUNT(*) FROM ZNCFGTBM WHERE ROLE_CODE = 'SALES' AND NOT ACTIVE_BIT AND VART_CLASS_CODE = 'USR')"
				+ " + (SELECT COUNT(*) FROM ZNRIGHTM WHERE ROLE_CODE = 'SALES' AND NOT ALLOW_ACCESS AND NOT ALLOW_UPDATE)";
			Assert.Equal("4", Value(copied));
			// Delete runs in a new context, now held in _Trans, and the copied rows must go with
			// the role, bringing the same sum to 0.
			Assert.Equal("", Errors(Model("ADMIN").Delete(Role("SALES", ""))));
			_Trans.Commit();
			Assert.Equal("0", Value(copied));
			Assert.Null(Value("SELECT 1 FROM ZNROLETM WHERE ROLE_CODE = 'SALES'"));
		}

		[Fact]
		public void UpdateStampsChangeAndCopiesMissingRows()
		{
			// Updating ADMIN must stamp the changing user and a non-empty change date on the
			// returned entity, and leave exactly one ZNUSRDFM row for ADMIN.
			UID02603AE role = Model("ADMIN").Update(Role("ADMIN", "管理"));
			_Trans.Commit();
			Assert.Equal("ADMIN", role.UZCHG_USER);
			Assert.NotEqual("", role.UZCHG_DATE);
			Assert.Equal("1", Value("SELECT COUNT(*) FROM ZNUSRDFM WHERE ROLE_CODE = 'ADMIN'"));
		}

		[Fact]
		public void BrowseStopsAtEitherEndAndFollowsOrderSetting()
		{
			UID02603AM model = Model("ADMIN");
			// With roles ADMIN then UXDefault in ascending order, NEXT past UXDefault gives
			// DataEOF and PREV before ADMIN gives DataBOF.
			Assert.Equal("ROLE_CODE:DataEOF", Errors(Retrieve(model, "NEXT", "UXDefault")));
			Assert.Equal("ROLE_CODE:DataBOF", Errors(Retrieve(model, "PREV", "ADMIN")));
			Assert.Equal("UXDefault", Retrieve(model, "LAST", "").ROLE_CODE);
			// An active ZZOrderByAsc setting of NO for ADMIN and Everyone reverses the order, so
			// FIRST from a model built after the insert yields UXDefault.
			Exec("INSERT INTO ZNCFGTBM (ROLE_CODE, LOGON_ID, VART_CODE, VART_VALUE, ACTIVE_BIT) VALUES ('ADMIN', 'Everyone', 'ZZOrderByAsc', 'NO', true)");
			Assert.Equal("UXDefault", Retrieve(Model("ADMIN"), "FIRST", "").ROLE_CODE);
			// With no roles left, FIRST reports DataBlank instead of a role.
			Exec("DELETE FROM ZNROLETM");
			Assert.Equal("ROLE_CODE:DataBlank", Errors(Retrieve(Model("ADMIN"), "FIRST", "")));
		}

		[Fact]
		public void UserReachesOnlyRolesWithItsSecurityCodes()
		{
			// U3 holds S3 with right 10 and UXDefault is marked S3 with right 50. U3 can browse to
			// UXDefault but not back to ADMIN, and its update and delete of UXDefault report
			// DataNotFd.
			Exec("INSERT INTO ZNUSERTM (LOGON_ID, ROLE_CODE, SECURITY_CODE3, SECURITY_RIGHT) VALUES ('U3', 'ADMIN', 'S3', 10);"
				+ "UPDATE ZNROLETM SET ZSECURITY_CODE3 = 'S3', ZSECURITY_RIGHT = 50 WHERE ROLE_CODE = 'UXDefault'");
			UID02603AM model = Model("U3");
			Assert.Equal("UXDefault", Retrieve(model, "FIRST", "").ROLE_CODE);
			Assert.Equal("ROLE_CODE:DataBOF", Errors(Retrieve(model, "PREV", "UXDefault")));
			Assert.Equal("ROLE_CODE:DataNotFd", Errors(model.Update(Role("UXDefault", "x"))));
			Assert.Equal("ROLE_CODE:DataNotFd", Errors(model.Delete(Role("UXDefault", ""))));
		}

		[Fact]
		public void DefaultTakesActiveValueOfUsersRole()
		{
			// Of two ADMIN defaults, the active ROLE_NAME01 value is applied and the inactive
			// ROLE_CODE value X is ignored.
			Exec("INSERT INTO ZNUSRDFM VALUES ('ADMIN', 'Everyone', 'UID02603A', 'ROLE_NAME01', '既定名', '', '', true), ('ADMIN', 'Everyone', 'UID02603A', 'ROLE_CODE', 'X', '', '', false)");
			UID02603AE role = Model("ADMIN").Default(Role("", ""));
			Assert.Equal("既定名", role.ROLE_NAME01);
			Assert.Equal("", role.ROLE_CODE);
		}

		[Fact]
		public void SearchFiltersQueryRowsWithKeys()
		{
			XEventArgs args = new XEventArgs();
			// T1 names the column and V1 the text; matching 既定 in ROLE_NAME01 leaves only
			// UXDefault, whose PK_DATA is its key pair in Base64.
			args.Data["T1"] = "ZNROLETM.ROLE_NAME01";
			args.Data["V1"] = "既定";
			UID02603AM model = Model("ADMIN");
			List<Ixlelin.Framework.VContexts> rows = model.Search(args, Role("", "")).Wxf.Rows;
			Assert.Single(rows);
			Assert.Equal("UXDefault", rows[0]["ROLE_CODE"]);
			Assert.Equal(B64("ROLE_CODE=UXDefault"), rows[0]["PK_DATA"]);
			args = new XEventArgs();
			// Without a filter, Top 1 keeps only the first role in order, ADMIN.
			args.Top = 1;
			Assert.Equal("ADMIN", model.Search(args, Role("", "")).Wxf.Rows[0]["ROLE_CODE"]);
			Assert.Single(model.Search(args, Role("", "")).Wxf.Rows);
		}
	}
}
