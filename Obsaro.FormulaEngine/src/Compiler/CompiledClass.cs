namespace Obsaro.FormulaEngine.Compiler
{
  using System;
  using System.Collections.Generic;
  using System.Reflection;
  using Obsaro.FormulaEngine.Code;


  /// <summary>
  /// The CompiledClass will hold all information about a compiled class and provide an interface to invoke it's methods, either static or nonstatic.
  /// </summary>
  [Serializable]
  public class CompiledClass
  {
    /// <summary>
    /// The project which contains this CompiledClass.
    /// </summary>
    CompiledProject m_oProject = null;


    /// <summary>
    /// The name of the class as it was defined, without namespaces.
    /// </summary>
    string m_sName;


    /// <summary>
    /// Private member variable holding the compiled class instance.
    /// </summary>
    object m_oInstance = null;


    /// <summary>
    /// The EntryPoint methods (static and non-static) available for this class.
    /// </summary>
    List<CallableEntryPoint> m_cEntryPoints = null;


    /// <summary>
    /// The Formula methods available for this class.
    /// </summary>
    List<CallableFormula> m_cFormulas = null;



    /// <summary>
    /// Constructor to be used when only the Type is known.
    /// </summary>
    /// <param name="t">The type of the to-be instantiated compiled class.</param>
    public CompiledClass(Type t)
    {
      // The type needs a public parameterless constructor; any exception from it propagates and no
      // class is recorded.
      m_oInstance = Activator.CreateInstance(t);

      InitializeType(t);
    }

    

    /// <summary>
    /// Gets or sets the project containing this compiled class.
    /// </summary>
    public CompiledProject Project
    {
      get { return m_oProject; }
      set { m_oProject = value; }
    }


    /// <summary>
    /// Gets or sets the name of the compiled class.
    /// </summary>
    public string Name
    {
      get { return m_sName; }
      set { m_sName = value; }
    }


    /// <summary>
    /// Gets the instance of this CompiledClass.
    /// </summary>    
    public object Instance
    {
      get { return m_oInstance; }
    }


    /// <summary>
    /// Gets or sets the EntryPoint methods available for this class.
    /// </summary>
    public List<CallableEntryPoint> EntryPoints
    {
      get { return m_cEntryPoints; }
      internal set { m_cEntryPoints = value; }
    }


    /// <summary>
    /// Gets or sets the Formulas available for this class.
    /// </summary>
    public List<CallableFormula> Formulas
    {
      get { return m_cFormulas; }
      internal set { m_cFormulas = value; }
    }



    /// <summary>
    /// Collects instance methods declared on this type itself, public or not; inherited and static
    /// methods are never picked up.
    /// </summary>
    private void InitializeType(Type t)
    {
      EntryPoints = new List<CallableEntryPoint>();
      Formulas = new List<CallableFormula>();

      MethodInfo[] mis = t.GetMethods(BindingFlags.NonPublic
        | BindingFlags.Public
        | BindingFlags.Instance
        | BindingFlags.DeclaredOnly);


      foreach (MethodInfo mi in mis)
      {
        // Only the first attribute of each kind is read, so a method marked twice yields one
        // entry; a method marked as both entry point and formula appears in both lists.
        object[] attributes = mi.GetCustomAttributes(typeof(EntryPointAttribute), false);
        if (attributes.Length != 0)
        {
          EntryPointAttribute entryPointAttribute = attributes[0] as EntryPointAttribute;
          if (entryPointAttribute != null)
          {
            // An empty or null attribute name falls back to the method name, so two overloads
            // without explicit names get the same name and only the first found is callable.
            string name = string.IsNullOrEmpty(entryPointAttribute.Name)
              ? mi.Name
              : entryPointAttribute.Name;


            EntryPoints.Add(new CallableEntryPoint(name, Instance, mi));
          }
        }


        object[] formulaAttributes = mi.GetCustomAttributes(typeof(FormulaAttribute), false);
        if (formulaAttributes.Length != 0)
        {
          FormulaAttribute formulaAttribute = formulaAttributes[0] as FormulaAttribute;
          if (formulaAttribute != null)
          {
            string name = string.IsNullOrEmpty(formulaAttribute.Name)
              ? mi.Name
              : formulaAttribute.Name;


            Formulas.Add(new CallableFormula(name, Instance, mi));
          }
        }
      }
    }

    /// <summary>
    /// Attempts to invoke the specified method with given list of parameters.
    /// </summary>    
    internal object InvokeFormula(string name, object[] parameters)
    {
      // Instance is set only by the constructor, so this guard applies only if Activator returned
      // null.
      if (Instance == null)
      {
        throw new Exception("InvokeFormula failed: No instance available.");
      }


      CallableFormula formula = FindFormula(name);

      if (formula == null)
      {
        throw new ArgumentOutOfRangeException("name", "No method with name '" + name + "' exists.");
      }


      return formula.Invoke(parameters);
    }


    internal CallableFormula FindFormula(string methodName)
    {
      // Name matching is exact and case-sensitive; with duplicates, the first match in declaration
      // order wins.
      CallableFormula cm = Formulas.Find(
        delegate(CallableFormula cmm)
        {
          if (cmm.Name == methodName)
          {
            return true;
          }


          return false;
        }
      );


      return cm;
    }


    internal CallableEntryPoint FindEntryPoint(string methodName)
    {
      CallableEntryPoint cep = EntryPoints.Find(
        delegate(CallableEntryPoint cm)
        {
          if (cm.Name == methodName)
          {
            return true;
          }


          return false;
        }
      );


      return cep;
    }


    /// <summary>
    /// Attempts to invoke the specified method with given list of parameters.
    /// </summary>    
    public object InvokeEntryPoint(string name, object[] parameters)
    {
      if (Instance == null)
      {
        throw new Exception("InvokeEntryPoint failed: No instance available.");
      }


      CallableEntryPoint ep = FindEntryPoint(name);

      if (ep == null)
      {
        throw new ArgumentOutOfRangeException("name", "No method with name '" + name + "' exists.");
      }


      return ep.Invoke(parameters);
    }


    /// <summary>
    /// Gets the names of all available formulas available within this class.
    /// </summary>
    internal List<string> GetListOfAvailableFormulas()
    {
      List<string> tmp = new List<string>();

      foreach (CallableFormula cf in Formulas)
      {
        tmp.Add(cf.Name);
      }

      return tmp;
    }


    internal List<string> GetListOfAvailableEntryPoints()
    {
      List<string> tmp = new List<string>();

      foreach (CallableEntryPoint cf in EntryPoints)
      {
        tmp.Add(cf.Name);
      }

      return tmp;
    }
  } // CompiledClass
} // namespace Obsaro.FormulaEngine.Compiler
