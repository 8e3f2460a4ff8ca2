/// <summary>
/// The settings of a traversal and the visitor it calls
/// </summary>
internal class VisitorContext
{
	/// <summary>
	/// When true, the walker neither pushes clipping paths nor combines and assigns clip regions.
	/// </summary>
	private bool dryRun;
	/// <summary>
	/// When true, the walker runs only the first layer and visits every child regardless of its
	/// pass.
	/// </summary>
	private bool stopRequested;
	private IGraphicsVisitor visitor;
	private RenderStateCache states;

	public VisitorContext(RenderStateCache states, IGraphicsVisitor visitor)
	{
		this.visitor = visitor;
		this.states = states;
	}

	public bool StopRequested {get {return stopRequested;}}

	public void SetStopRequested(bool value)
	{
		stopRequested = value;
	}

	public bool DryRun {get {return dryRun;}}

	public void SetDryRun(bool value)
	{
		dryRun = value;
	}

	public IGraphicsVisitor Visitor {get {return visitor;}}

	public RenderStateCache States {get {return states;}}
}
