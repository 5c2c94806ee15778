/*
 * Renders the UID02603A screen through DbTest.Page with the fields a browser would post, then
 * checks the HTML and the stored rows. ZZEventArgs names the action, such as RETRIEVE;NEXT, SAVE,
 * DELETE or Wxf;2 for a grid page. ZZEventStatus and ZZVIEW_STATUS_CODE carry the view mode, and
 * Txt_ fields carry form values. CODE is the start of the role code input's value attribute, so
 * CODE plus a code and a quote shows which role the page holds.
 */
using System;
using Xunit;

namespace Ixlelin.Tests
{
	/// <summary>
	/// 画面の各操作（ブラウザからの送信と同じ項目で UID02603AUI を呼ぶ）
	/// </summary>
	public class PageTests : DbTest
	{
		private const String CODE = "name=\"Txt_ZNROLETM_ROLE_CODE\" value=\"";

		[Fact]
		public void OpenShowsFirstOrLinkedRoleAndGrid()
		{
			String html = Page();
			Assert.Contains(CODE + "ADMIN\"", html);
			// Rendering must leave the debug log switch off.
			Assert.False(Dot.StreamObject.ZZTrace.IXLELIN_DEBUG_LOG);
			Assert.Contains("<td>UXDefault</td><td>既定値</td>", html);
			// A lnk_ field opens the named role instead of the first one.
			Assert.Contains(CODE + "UXDefault\"", Page("lnk_ZNROLETM_ROLE_CODE", "UXDefault"));
		}

		[Fact]
		public void NextMovesAndStopsAtTheEnd()
		{
			Assert.Contains(CODE + "UXDefault\"", Page("ZZEventArgs", "RETRIEVE;NEXT", "Txt_ZNROLETM_ROLE_CODE", "ADMIN"));
			// Moving past the last role shows the last-data message instead of moving on.
			Assert.Contains("最後のデータです", Page("ZZEventArgs", "RETRIEVE;NEXT", "Txt_ZNROLETM_ROLE_CODE", "UXDefault"));
		}

		[Fact]
		public void LookupFindsByNameAndFiltersGrid()
		{
			// With field ZZLOOKUP_ANY_COLUMN the text is matched in any column, so 既定 finds
			// UXDefault by name and drops ADMIN from the grid.
			String html = Page("ZZEventArgs", "RETRIEVE;LOOKUP", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Lookup", "既定");
			Assert.Contains(CODE + "UXDefault\"", html);
			Assert.DoesNotContain("<td>ADMIN</td>", html);
		}

		[Fact]
		public void LookupSearchesChosenColumnWhenAnyColumnIsOff()
		{
			// Turning ZZLOOKUP_ANY_COLUMN off makes the field a column select and searches only
			// the chosen column: 既定 finds nothing in ROLE_CODE but finds UXDefault in ROLE_NAME01.
			Exec("INSERT INTO ZNCFGTBM (ROLE_CODE, LOGON_ID, VART_CODE, VART_VALUE, ACTIVE_BIT) VALUES ('ADMIN', 'Everyone', 'ZZLOOKUP_ANY_COLUMN', 'NO', true)");
			Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"ZNROLETM.ROLE_CODE\">", Page());
			Assert.DoesNotContain("<td>UXDefault</td>", Page("ZZEventArgs", "RETRIEVE;LOOKUP", "Txt_Quick_Field", "ZNROLETM.ROLE_CODE", "Txt_Quick_Lookup", "既定"));
			Assert.Contains(CODE + "UXDefault\"", Page("ZZEventArgs", "RETRIEVE;LOOKUP", "Txt_Quick_Field", "ZNROLETM.ROLE_NAME01", "Txt_Quick_Lookup", "既定"));
		}

		[Fact]
		public void PickupOpensGridRow()
		{
			// ZZEventOpts carries the grid row's Base64 key, and the page still renders ADMIN's
			// row with its PICKUP link.
			String html = Page("ZZEventArgs", "RETRIEVE;PICKUP", "ZZEventOpts", B64("ROLE_CODE=UXDefault"));
			Assert.Contains(CODE + "UXDefault\"", html);
			Assert.Contains("ZZSubmit('RETRIEVE;PICKUP','" + B64("ROLE_CODE=ADMIN") + "'", html);
		}

		[Fact]
		public void ActiveTabBringsBackLookupAndRole()
		{
			// ZZWebPanels holds Base64 entries joined by '|' for the kept role, lookup text and
			// lookup column; ACTIVETAB must restore all three, so the grid stays filtered.
			String panels = B64("UID02603A.XROLE_CODE=UXDefault") + "|" + B64("UID02603A.lookup=既定") + "|" + B64("UID02603A.column=ZZLOOKUP_ANY_COLUMN");
			String html = Page("ZZEventArgs", "RETRIEVE;ACTIVETAB", "ZZWebPanels", panels);
			Assert.Contains(CODE + "UXDefault\"", html);
			Assert.Contains("name=\"Txt_Quick_Lookup\" value=\"既定\"", html);
			Assert.DoesNotContain("<td>ADMIN</td>", html);
			String looked = Page("ZZEventArgs", "RETRIEVE;LOOKUP", "Txt_Quick_Lookup", "UXDef");
			// Takes the ZZWebPanels value the lookup page wrote out, skipping the 26 characters of
			// the attribute prefix and stopping at the next quote, then posts it back to check the
			// filter survives.
			looked = looked.Substring(looked.IndexOf("name=\"ZZWebPanels\" value=\"") + 26);
			Assert.DoesNotContain("<td>ADMIN</td>", Page("ZZEventArgs", "RETRIEVE;ACTIVETAB", "ZZWebPanels", looked.Substring(0, looked.IndexOf('"'))));
		}

		[Fact]
		public void NewStartsBlankRecordInAddNew()
		{
			String html = Page("ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW");
			Assert.Contains("name=\"ZZVIEW_STATUS_CODE\" value=\"ADDNEW\"", html);
			// In ADDNEW the code input starts empty with maxlength 8.
			Assert.Contains(CODE + "\" maxlength=\"8\">", html);
		}

		[Fact]
		public void SaveInAddNewAddsRoleOrShowsDataMiss()
		{
			Page("ZZVIEW_STATUS_CODE", "ADDNEW", "ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW", "Txt_ZNROLETM_ROLE_CODE", "SALES", "Txt_ZNROLETM_ROLE_NAME01", "営業");
			Assert.Equal("営業", Value("SELECT ROLE_NAME01 FROM ZNROLETM WHERE ROLE_CODE = 'SALES'"));
			// Without a name the save shows the role-name prompt and the page stays in ADDNEW.
			String html = Page("ZZVIEW_STATUS_CODE", "ADDNEW", "ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW", "Txt_ZNROLETM_ROLE_CODE", "BUY");
			Assert.Contains("ロール名 を入力してください", html);
			Assert.Contains("name=\"ZZVIEW_STATUS_CODE\" value=\"ADDNEW\"", html);
			// With ZNUSRDFM gone the add fails in the database, and the page is expected to show
			// its system error message in the HTML.
			Exec("DROP TABLE ZNUSRDFM");
			Assert.Contains("システムエラーが発生しました", Page("ZZVIEW_STATUS_CODE", "ADDNEW", "ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW", "Txt_ZNROLETM_ROLE_CODE", "BUY", "Txt_ZNROLETM_ROLE_NAME01", "購買"));
		}

		[Fact]
		public void SaveInUpdateRenames()
		{
			Page("ZZVIEW_STATUS_CODE", "UPDATE", "ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW", "Txt_ZNROLETM_ROLE_CODE", "ADMIN", "Txt_ZNROLETM_ROLE_NAME01", "管理");
			Assert.Equal("管理", Value("SELECT ROLE_NAME01 FROM ZNROLETM WHERE ROLE_CODE = 'ADMIN'"));
		}

		[Fact]
		public void DeleteRemovesAndShowsNext()
		{
			Exec("INSERT INTO ZNROLETM (ROLE_CODE, ROLE_NAME01) VALUES ('SALES', '営業')");
			// After SALES is deleted the page shows UXDefault.
			String html = Page("ZZEventArgs", "DELETE", "ZZEventStatus", "VIEW", "Txt_ZNROLETM_ROLE_CODE", "SALES");
			Assert.Null(Value("SELECT ROLE_CODE FROM ZNROLETM WHERE ROLE_CODE = 'SALES'"));
			Assert.Contains(CODE + "UXDefault\"", html);
		}

		[Fact]
		public void CancelShowsFirstRoleInView()
		{
			// Cancel moves from UPDATE to VIEW and shows the first role, ADMIN, not the posted
			// UXDefault.
			String html = Page("ZZVIEW_STATUS_CODE", "UPDATE", "ZZEventArgs", "RETRIEVE;CANCEL", "ZZEventStatus", "VIEW", "Txt_ZNROLETM_ROLE_CODE", "UXDefault");
			Assert.Contains(CODE + "ADMIN\"", html);
			Assert.Contains("name=\"ZZVIEW_STATUS_CODE\" value=\"VIEW\"", html);
		}

		[Fact]
		public void RightsGateAccessAndSecurityFields()
		{
			Assert.Contains("Txt_ZNROLETM_USECURITY_CODE1", Page());
			// Clearing ALLOW_SECURITY_CODE hides the security code fields; a live block of NOBODY
			// gets the no-access message.
			Exec("UPDATE ZNRIGHTM SET ALLOW_SECURITY_CODE = false");
			Assert.DoesNotContain("Txt_ZNROLETM_USECURITY_CODE1", Page());
			Assert.Contains("参照権限がありません", Page("ZZLiveBlock", "NOBODY"));
		}

		[Fact]
		public void GridSecondPageShowsSixteenthRole()
		{
			// In ascending code order R15 comes sixteenth, after ADMIN and R01 to R14, and page 2
			// showing R15 but not R14 fits fifteen rows per page.
			for (Int32 i = 1; i <= 15; i++)
			{
				Exec("INSERT INTO ZNROLETM (ROLE_CODE, ROLE_NAME01) VALUES ('R" + i.ToString("00") + "', 'n')");
			}
			// The first page marks ADMIN's row, the role on show, as ZZCurrent.
			Assert.Contains("<tr class=\"ZZCurrent\" onclick=\"ZZSubmit('RETRIEVE;PICKUP','" + B64("ROLE_CODE=ADMIN") + "'", Page());
			String html = Page("ZZEventArgs", "Wxf;2", "Txt_ZNROLETM_ROLE_CODE", "ADMIN");
			Assert.Contains("<td>R15</td>", html);
			Assert.DoesNotContain("<td>R14</td>", html);
		}

		[Fact]
		public void CustomFieldsRenderAsTheirType()
		{
			// Custom field rows of type L and N render as a checkbox and a number input named
			// Txt_CDF_ plus the field code.
			Exec("INSERT INTO ZNCDFTM VALUES ('UID02603A', 'FLAG', 'L', 'Flag', 1, 0, 'ADDNEW', true, '', 1), ('UID02603A', 'QTY', 'N', 'Qty', 5, 2, 'ADDNEW', true, '', 2)");
			String html = Page();
			Assert.Contains("<input type=\"checkbox\" class=\"ZZInput\" name=\"Txt_CDF_FLAG\"", html);
			Assert.Contains("<input type=\"number\" class=\"ZZInput\" name=\"Txt_CDF_QTY\"", html);
		}

		[Fact]
		public void UserDefinedEventKeepsRecord()
		{
			// A user-defined event PRINT;A re-renders the posted code SALES even though no such
			// role is stored.
			Assert.Contains(CODE + "SALES\"", Page("ZZEventArgs", "PRINT;A", "Txt_ZNROLETM_ROLE_CODE", "SALES"));
		}
	}
}
