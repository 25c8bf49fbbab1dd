/// <summary>
/// A minimal tutorial step: isEnd returns the protected m_isEnd flag and every other hook is an
/// empty virtual. It also declares two static flags, defaulting to false and true.
/// </summary>
public class CommonTipStep : ITutorialStep
{
	public static bool isEQAndPet = false;
	public static bool isFoldBtnEmpty = true;


    protected bool m_isEnd = false;

    public virtual bool isEnd()
    {
        return m_isEnd;
    }
    
    public virtual void enter()
    { 
    }

    public virtual void running()
    { 
    
    }
    public virtual void exit()
    {
        
     }
    public virtual void next()
    {
        
	}
    public virtual void reset()
    {
		
	}
}
