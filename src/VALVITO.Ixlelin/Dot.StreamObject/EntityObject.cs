/*
 * Base for mapped entities. Verified is set when a row is read or inserted and cleared on delete,
 * and SaveChanges uses it to choose UPDATE over INSERT.
 */
using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// エンティティの基底クラス
	/// </summary>
	public class EntityObject
	{
		private Boolean _Verified = false;
		public Boolean Verified
		{
			get { return _Verified; }
			set { _Verified = value; }
		}
	}
}
