// Stand-in for uFrame (MVVM framework): the attributes the generated code puts on view models, controllers and views.
using System;

// Names the uFrame diagram a generated class came from.
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class DiagramInfoAttribute : Attribute {
	public DiagramInfoAttribute(string diagramName) { DiagramName = diagramName; }
	public string DiagramName { get; private set; }
}

// Marks a field or property the container fills in Inject/InjectAll with the unnamed registration of its type.
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class InjectAttribute : Attribute {
}

// Inspector grouping of a view's view-model fields (no effect headless beyond carrying the name).
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFGroupAttribute : Attribute {
	public UFGroupAttribute(string name) { Name = name; }
	public string Name { get; private set; }
}

// Inspector toggle group of a view's _Bind... switch.
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFToggleGroupAttribute : Attribute {
	public UFToggleGroupAttribute(string name) { Name = name; }
	public string Name { get; private set; }
}

// Names the view method a _Bind... switch needs.
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFRequireInstanceMethodAttribute : Attribute {
	public UFRequireInstanceMethodAttribute(string methodName) { MethodName = methodName; }
	public string MethodName { get; private set; }
}
