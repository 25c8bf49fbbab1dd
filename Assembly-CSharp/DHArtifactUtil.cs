/// <summary>
/// Holds one static flag, isLog, which starts out false.
/// </summary>
public class DHArtifactUtil {

    public DHArtifactUtil() {
    }
	public static bool isLog = false;
}
