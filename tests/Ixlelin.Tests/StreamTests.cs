/*
 * Checks the data access layer on its own: how conditions combine, SaveChanges choosing insert or
 * update, Close dropping uncommitted work, and RetrieveEntity giving null when nothing matches.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Entity;
using Xunit;

namespace Ixlelin.Tests
{
	/// <summary>
	/// データアクセス（Dot.StreamObject）の規則
	/// </summary>
	public class StreamTests : DbTest
	{
		private static Int32 Lookup(String code, String name)
		{
			CriteriaRetrieve criteria = new CriteriaRetrieve(typeof(ZNROLETMEntity));
			Condition condition = criteria.NewCondition();
			// The three sub-conditions hang off one condition, and the tests below expect them to
			// be ORed.
			condition.NewCondition().Expression("ZNROLETM.ROLE_CODE", code);
			condition.NewCondition().Expression("ROLE_NAME01", name);
			condition.NewCondition().Expression("", name);
			return new StreamContext("IXLELIN").RetrieveEntitys<ZNROLETMEntity>(criteria).Count;
		}

		[Fact]
		public void SubConditionsAreOred()
		{
			// A part of a value is enough: xdef, a lowercase piece of UXDefault, finds one role by
			// code and 理者 finds one by name while the other value matches nothing.
			Assert.Equal(1, Lookup("xdef", "zzz"));
			Assert.Equal(1, Lookup("zzz", "理者"));
			Assert.Equal(0, Lookup("zzz", "zzz"));
		}

		[Fact]
		public void SaveChangesInsertsNewAndUpdatesRetrieved()
		{
			// This context is neither made writeable nor committed, yet the later Value call
			// already sees the saved name.
			StreamContext trans = new StreamContext("IXLELIN");
			ZNROLETMEntity role = new ZNROLETMEntity();
			role.ROLE_CODE = "SALES";
			role.ROLE_NAME01 = "営業";
			trans.SaveChanges(role);
			role = new ZNROLETMEntity();
			role.ROLE_CODE = "SALES";
			trans.RetrieveEntity(role);
			Assert.True(role.Verified);
			role.ROLE_NAME01 = "販売";
			// After RetrieveEntity sets Verified, the same SaveChanges call updates the row
			// instead of inserting a second SALES.
			trans.SaveChanges(role);
			Assert.Equal("販売", Value("SELECT ROLE_NAME01 FROM ZNROLETM WHERE ROLE_CODE = 'SALES'"));
		}

		[Fact]
		public void WorkNotCommittedIsGoneAfterClose()
		{
			StreamContext trans = new StreamContext("IXLELIN");
			trans.Writeable = true;
			trans.Execute("DELETE FROM ZNROLETM");
			trans.Close();
			// The two rows from schema.sql remain, since Close ran without Commit.
			Assert.Equal("2", Value("SELECT COUNT(*) FROM ZNROLETM"));
		}

		[Fact]
		public void RetrieveEntityByCriteriaGivesNullWithoutMatch()
		{
			CriteriaRetrieve criteria = new CriteriaRetrieve(typeof(ZNROLETMEntity));
			criteria.NewCondition().Equals("ROLE_CODE", "NONE");
			// With no matching row, RetrieveEntity(criteria) returns null.
			Assert.Null(new StreamContext("IXLELIN").RetrieveEntity(criteria));
		}
	}
}
