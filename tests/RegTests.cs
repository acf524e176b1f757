/*
 * Checks that CheckCode rejects an empty code and an arbitrary 32-digit hex code.
 */
using 店铺装修模板复制软件;
using Xunit;

namespace Tests
{
	public class RegTests
	{
		[Fact]
		public void CheckRefusesEmptyAndWrongCode()
		{
			frmReg reg = new frmReg();
			Assert.False(reg.CheckCode(""));
			Assert.False(reg.CheckCode("0123456789ABCDEF0123456789ABCDEF"));
		}
	}
}
