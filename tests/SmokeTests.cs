using Xunit;
using PCPM_Tool;

public class SmokeTests
{
    [Fact]
    public void Dictionary_maps_commands_to_their_cases()
    {
        var m = new CModule();
        m.Add_Dictionary();
        Assert.Equal(10, m.myDic["RECV_PARA_PARTA"]);
    }
}
