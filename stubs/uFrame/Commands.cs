// Stand-in for uFrame (MVVM framework): view-model commands. Executing one runs the controller method wired in
// WireCommands, then tells everything bound to it (BindCommandExecuted) that it ran.
using System;
using System.Collections.Generic;

public interface ICommand {
	// The argument is ignored by commands that take none.
	void Execute(object argument);
	// Calls executed after every execution; disposing the result stops it.
	IDisposable Subscribe(Action executed);
}

// The shared part: the list of bound listeners.
public abstract class CommandBase : ICommand {
	readonly List<Action> listeners = new List<Action>();

	public abstract void Execute(object argument);

	public IDisposable Subscribe(Action executed) {
		listeners.Add(executed);
		return new Disposer(() => listeners.Remove(executed));
	}

	protected void OnExecuted() {
		foreach (Action listener in listeners.ToArray()) listener();
	}
}

// A command whose controller method receives the view model that owns it.
public class CommandWithSender<TSender> : CommandBase {
	readonly Action<TSender> action;
	public CommandWithSender(TSender sender, Action<TSender> action) {
		Sender = sender;
		this.action = action;
	}
	public TSender Sender { get; private set; }
	public override void Execute(object argument) {
		if (action != null) action(Sender);
		OnExecuted();
	}
}

// A command whose controller method receives the owning view model and an argument.
public class CommandWithSenderAndArgument<TSender, TArgument> : CommandBase {
	readonly Action<TSender, TArgument> action;
	public CommandWithSenderAndArgument(TSender sender, Action<TSender, TArgument> action) {
		Sender = sender;
		this.action = action;
	}
	public TSender Sender { get; private set; }
	public override void Execute(object argument) {
		TArgument value = argument == null ? default(TArgument) : (TArgument)argument;
		if (action != null) action(Sender, value);
		OnExecuted();
	}
}
