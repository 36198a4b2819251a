/*
 * Hosts installed plugin extensions behind a WCF service and runs their functions by name.
 * LaunchFunction either reports on every extension found through LoadExtensions, or loads the
 * extension named by Program.g_productName through LoadExtension. In the second case it finds a
 * public method tagged with a plugin attribute, builds a typed delegate with MakeDelegate,
 * converts the JSON options into arguments with BuildFuncArgList and returns the JSON-serialized
 * result. Each call loads the extension afresh, creating and initializing a new instance.
 * Program.g_exit is shared with the host loop: Exit sets it and signals Program.g_exitEvent, and
 * GetHelperStatus reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Web.Script.Serialization;
using Obnevio.WebtoolsAgent.CommonUtil;

namespace Obnevio.WebtoolsAgent.PluginContainer
{
    /// <summary>
    /// InstanceContextMode.Single makes one service object answer every client call for the life of
    /// the host. The class keeps no instance state, so all shared state lives in Program's static
    /// fields. IncludeExceptionDetailInFaults only matters for exceptions that leave a method, and
    /// LaunchFunction catches its own.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class PluginContainerService : IPluginContainer
    {
        public PluginContainerService()
        {
        }

        public Dictionary<string, string> GetHelperStatus()
        {
            var result = new Dictionary<string, string>();
            // g_exit is set by Exit and again by Program.Run once its wait loop ends, so a client
            // polling here sees "exiting" while the host is shutting down.
            if (Program.g_exit)
            {
                result["Status"] = "exiting";
            }
            else
            {
                result["Status"] = "ok";
            }
            return result;
        }

        // Reflectively calls the specified plugin function.
        // options should be a dictionary of parameters with string keys (i.e. parameter names)
        // and values of basic JSON objects, i.e. string, int, list, or dictionary
        // Also, options must contain a name-value pair for every parameter that the target function expects, even if the values are null

        // When parsing options, we need to know what type the parameter is so that we know what type to deserialize into.
        // Also, we need the parameter list. So reflection is both the cause of and solution to this problem.
        public FunctionResult LaunchFunction(string functionName, string options)
        {
            if (Logger.IsDebugEnabled())
            {
                Logger.LogDebugMessage($"PluginContainerService.LaunchFunction {functionName} (Options: {(options == null ? "<null>" : options)})");
            }
            try
            {
                // The reserved name GetInfo is handled here instead of being dispatched, so an
                // extension function named GetInfo cannot be reached through this call.
                if (functionName == "GetInfo")
                {
                    Helpers.ShowDebugMessageBox($"GetInfo");

                    var rgExtensionInfo = new List<Dictionary<string, object>>();
                    // LoadExtensions creates and initializes every extension it can load, so this
                    // listing runs each one's Initialize. Extensions that fail to load are already
                    // left out of the dictionary.
                    var dictionary = ExtensionUtil.LoadExtensions();
                    foreach (var extensionName in dictionary.Keys)
                    {
                        // A failure while reading one extension's fields is logged and drops only
                        // that entry; the remaining extensions are still reported.
                        try
                        {
                            var extension = dictionary[extensionName];
                            var info = new Dictionary<string, object>();
                            // These keys become the JSON property names the caller receives.
                            // ProductVersion comes from the extension's CurrentVersion property
                            // and ExtensionVersion from the DLL's file version, e.g.
                            // [{"Name":"Foo","ProductVersion":"2.1",...}].
                            info["Name"] = extensionName;
                            info["ProductVersion"] = extension.currentVersion;
                            info["ExtensionVersion"] = extension.extensionVersion;
                            info["ExportedFunctions"] = extension.exportedFunctions;
                            info["Languages"] = extension.languages;
                            info["LanguageVersions"] = extension.languageVersions;
                            rgExtensionInfo.Add(info);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogErrorMessage(ex.ToString());
                        }
                    }
                    var ser = new JavaScriptSerializer();
                    // Success is reported even when no extension loads; the payload is then an
                    // empty JSON array.
                    var result = new FunctionResult()
                    {
                        success = true,
                        jsonResult = ser.Serialize(rgExtensionInfo),
                    };
                    return result;
                }
                {
                    Helpers.ShowDebugMessageBox($"Launching {functionName}");

                    // Because the extension is loaded again on every call, the function runs on a
                    // fresh instance whose Initialize has just run. LoadExtension returns null
                    // instead of throwing, so the reason for a failure is only in the log.
                    var extension = ExtensionUtil.LoadExtension(Program.g_productName);
                    if (extension == null)
                    {
                        throw new Exception(string.Format("Product '{0}' not found", Program.g_productName));
                    }

                    var typeInfo = extension.extensionObj.GetType();
                    // DeclaredOnly limits the search to public instance methods declared on the
                    // extension's own class, so methods inherited from a base class cannot be
                    // launched.
                    foreach (var method in typeInfo.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance))
                    {
                        var attrs = Attribute.GetCustomAttributes(method);
                        // The attribute is recognized by its type name containing
                        // "PluginAttribute", not by a referenced type, so any attribute class with
                        // that text in its name qualifies, from any namespace.
                        if (attrs.Any(attribute =>
                        {
                            return attribute.GetType().Name.Contains("PluginAttribute");
                        }))
                        {
                            // Matching is exact and case-sensitive. If no tagged method has this
                            // name, the loop finishes and the not-found exception below is raised.
                            if (method.Name == functionName)
                            {
                                var dFunc = ExtensionUtil.MakeDelegate(method, extension.extensionObj);
                                List<object> args = new List<object>();
                                JavaScriptSerializer serializer = new JavaScriptSerializer();
                                Logger.LogDebugMessage($"Launching {functionName}, arguments: {(options == null ? "<null>" : options)}");
                                // With null options no arguments are passed, so only a
                                // parameterless function can be invoked. Otherwise DynamicInvoke
                                // throws a parameter-count error, which becomes a failed result.
                                if (options != null)
                                {
                                    // JavaScriptSerializer maps the JSON object to a dictionary of
                                    // plain CLR values, such as bool, int, string, nested
                                    // dictionaries and array lists. BuildFuncArgList then matches
                                    // these values to the method's parameters by name.
                                    var argDict = serializer.Deserialize<Dictionary<string, object>>(options);
                                    args = ExtensionUtil.BuildFuncArgList(typeInfo, method.Name, argDict);
                                }
                                // Exceptions thrown by the plugin arrive wrapped in
                                // TargetInvocationException and are caught below. The returned
                                // error text is that wrapper's ToString, which includes the inner
                                // exception.
                                var functionResult = dFunc.DynamicInvoke(args.ToArray());
                                // A void function or a null return leaves jsonResult as an empty
                                // string rather than JSON null; an Action delegate's DynamicInvoke
                                // returns null, for example.
                                var jsonResult = "";
                                if (functionResult != null)
                                {
                                    jsonResult = serializer.Serialize(functionResult);
                                }
                                Logger.LogDebugMessage($"Result: {jsonResult}");
                                var result = new FunctionResult()
                                {
                                    success = true,
                                    jsonResult = jsonResult,
                                };
                                return result;
                            }
                        }
                    }
                    // Reached when the extension loaded but no public, attribute-tagged method
                    // carries the requested name.
                    throw new Exception(string.Format("Function '{0}.{1}' not found", Program.g_productName, functionName));
                }
            }
            catch (Exception ex)
            {
                // Every failure becomes success=false with the full exception text, so the client
                // sees it in the result instead of as a WCF fault. This covers a missing product,
                // an unknown function and exceptions from the plugin itself.
                Logger.LogErrorMessage(ex.ToString());

                var result = new FunctionResult()
                {
                    success = false,
                    errorMessage = ex.ToString(),
                };
                return result;
            }
        }

        // Signals the container to exit
        public void Exit()
        {
            Logger.LogDebugMessage($"PluginContainerService.Exit");
            // g_exit is set before signalling, so a status query arriving after the wake-up
            // already reports exiting. The event wakes Program.WaitForExit with index 0, which
            // ends the host loop.
            Program.g_exit = true;
            Program.g_exitEvent.Set();
        }
    }

    // Represents an extension implementation
    class ExtensionUtil
    {
        /// <summary>
        /// Holds one loaded extension: the live instance plus the metadata read from it.
        /// languageVersions only holds languages whose GetLanguageVersion call succeeded.
        /// </summary>
        public class ExtensionInfo
        {
            public object extensionObj = null;
            public string assemblyPath = null;
            public string extensionVersion = null;
            public string[] exportedFunctions = null;
            public string currentVersion = null;
            public string[] languages = null;
            public Dictionary<string, string> languageVersions = null;
        }

        // Load all installed extensions
        public static Dictionary<string, ExtensionInfo> LoadExtensions()
        {
            // Keys are product names taken from the .json file names in the Plugins folder beside
            // the executable. An absent folder or a directory error yields an empty or partial
            // dictionary rather than an exception.
            var dictionary = new Dictionary<string, ExtensionInfo>();
            try
            {
                string exeFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string pluginsFolder = System.IO.Path.Combine(exeFolder, "Plugins");
                if (System.IO.Directory.Exists(pluginsFolder))
                {
                    // Only files directly inside Plugins are scanned, not subfolders. The
                    // extension test is case-sensitive, so a file ending in .JSON is skipped.
                    var rgConfigJsonPath = System.IO.Directory.GetFiles(pluginsFolder);
                    foreach (var configJsonPath in rgConfigJsonPath)
                    {
                        var extension = System.IO.Path.GetExtension(configJsonPath);
                        if (extension == ".json")
                        {
                            // For Plugins\Foo.json the product name is Foo, and LoadExtension then
                            // expects the assembly under Plugins\Foo\.
                            var productName = System.IO.Path.GetFileNameWithoutExtension(configJsonPath);
                            var extensionInfo = LoadExtension(productName);
                            // A null result means that extension failed to load and was already
                            // logged, so it is simply left out.
                            if (extensionInfo != null)
                            {
                                dictionary[productName] = extensionInfo;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogErrorMessage(ex.ToString());
            }

            return dictionary;
        }

        // Loads the product extension specified by the supplied name, returning its ExtensionInfo
        public static ExtensionInfo LoadExtension(string productName)
        {
            Logger.LogDebugMessage($"LoadExtension {productName}");
            // Every failure below is thrown, logged by the catch at the end and turned into a null
            // return. Callers learn of a failure only through null.
            try
            {
                string exeFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string pluginsFolder = System.IO.Path.Combine(exeFolder, "Plugins");

                string configPath = System.IO.Path.Combine(pluginsFolder, productName + ".json");
                if (!System.IO.File.Exists(configPath))
                {
                    throw new Exception(string.Format("Could not find '{0}'", configPath));
                }
                Logger.LogDebugMessage($"configPath: {configPath}");

                var configJsonText = System.IO.File.ReadAllText(configPath);
                var ser = new JavaScriptSerializer();
                // The config is read as a flat JSON object of string pairs. A missing key leaves
                // its out variable null, which the checks below reject.
                var configObj = ser.Deserialize<Dictionary<string, string>>(configJsonText);
                configObj.TryGetValue("ExtensionName", out var extensionDisplayName);
                configObj.TryGetValue("ImplementingAssembly", out var assemblyName);
                configObj.TryGetValue("ImplementingType", out var extensionTypeName);
                configObj.TryGetValue("VersionString", out var versionString);
                if (string.IsNullOrEmpty(extensionDisplayName))
                {
                    throw new Exception(string.Format("Could not read extension display name from '{0}'", configPath));
                }
                if (string.IsNullOrEmpty(assemblyName))
                {
                    throw new Exception(string.Format("Could not read extension assembly path from '{0}'", configPath));
                }
                // Assembly names containing ".." or a backslash are rejected before they are
                // combined into a path.
                if (assemblyName.Contains("..") || assemblyName.Contains("\\"))
                {
                    throw new Exception(string.Format("Invalid assembly name '{0}'", assemblyName));
                }
                if (string.IsNullOrEmpty(extensionTypeName))
                {
                    throw new Exception(string.Format("Could not read extension type name from '{0}'", configPath));
                }

                // E.g. product Foo with ImplementingAssembly Foo.Plugin.dll resolves to <exe
                // folder>\Plugins\Foo\Foo.Plugin.dll.
                string assemblyPath = System.IO.Path.Combine(pluginsFolder, productName, assemblyName);
                Logger.LogDebugMessage($"assemblyPath: {assemblyPath}");
                if (!System.IO.File.Exists(assemblyPath))
                {
                    throw new Exception(string.Format("Extension assembly not found: '{0}'", assemblyPath));
                }

                var assembly = System.Reflection.Assembly.LoadFile(assemblyPath);

                // Make sure the DLL's strong name signing key matches the executable's
                var assemblyToken = Obnevio.WebtoolsAgent.CommonUtil.Helpers.ByteArrayToString(assembly.GetName().GetPublicKeyToken());
                var exeToken = Obnevio.WebtoolsAgent.CommonUtil.Helpers.ByteArrayToString(System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken());
                // The string forms of the two public key tokens are compared. A mismatch rejects
                // the assembly after it has already been loaded into the process.
                if (assemblyToken != exeToken)
                {
                    throw new Exception(string.Format("Assembly '{0}' does not have a matching public key ({1} vs {2})", assemblyPath, assemblyToken, exeToken));
                }

                Logger.LogDebugMessage($"extensionAssembly: {assembly.GetName()}");

                //
                // See if the specified extension is implemented in the specified assembly
                //
                var rgTypes = assembly.GetExportedTypes();
                foreach (Type thisType in rgTypes)
                {
                    // Type matching is a substring test on the assembly-qualified name, so
                    // ImplementingType can be a short or a full name. The first exported type that
                    // contains it and also implements an interface named IExtension is used.
                    if (thisType.AssemblyQualifiedName.Contains(extensionTypeName))
                    {
                        var interfaces = thisType.GetInterfaces();
                        foreach (Type interfaceType in interfaces)
                        {
                            Logger.LogDebugMessage($"Found interface {interfaceType.Name}");
                            // The interface is recognized by its simple name in any namespace. Its
                            // members are then reached by reflection on the concrete type, not
                            // through the interface.
                            if (interfaceType.Name == "IExtension")
                            {
                                // If we reached here that means the target extension is found; return it

                                // create an instance of the object
                                var obj = System.Activator.CreateInstance(thisType);

                                // call its Initialize method
                                var initMethodInfo = thisType.GetMethod("Initialize");
                                // A missing Initialize makes GetParameters throw and the extension
                                // is rejected.
                                var dInitialize = MakeDelegate(initMethodInfo, obj);
                                // Initialize is invoked with no arguments. If it throws, the
                                // exception reaches the outer catch and the extension is not
                                // loaded.
                                dInitialize.DynamicInvoke();

                                // get currentVersion value
                                string currentVersion;
                                try
                                {
                                    // CurrentVersion and ExportedFunctions are required: if either
                                    // property is missing or fails, the error is logged and
                                    // rethrown, which makes LoadExtension return null.
                                    currentVersion = (string)thisType.GetProperty("CurrentVersion").GetValue(obj);
                                }
                                catch (Exception)
                                {
                                    Logger.LogErrorMessage("Error calling CurrentVersion property");
                                    throw;
                                }

                                // get the functions the object exports
                                string[] exportedFunctions;
                                try
                                {
                                    exportedFunctions = (string[])thisType.GetProperty("ExportedFunctions").GetValue(obj);
                                }
                                catch (Exception)
                                {
                                    Logger.LogErrorMessage("Error calling ExportedFunctions property");
                                    throw;
                                }

                                // get languages
                                string[] languages = new string[] { };
                                // Languages is optional: on failure the empty array is kept and
                                // loading continues.
                                try
                                {
                                    languages = (string[])thisType.GetProperty("Languages").GetValue(obj);
                                }
                                catch (Exception ex)
                                {
                                    Logger.LogErrorMessage($"Error calling Languages property: {ex}");
                                }

                                // get language versions
                                var langVersions = new Dictionary<string, string>();
                                // Each language is queried separately, so one failing
                                // GetLanguageVersion call omits only that language. E.g. languages
                                // {"en","de"} with "de" throwing gives a dictionary holding just
                                // "en".
                                foreach (var language in languages)
                                {
                                    try
                                    {
                                        var d = MakeDelegate(thisType.GetMethod("GetLanguageVersion"), obj);
                                        var langVersion = (string)d.DynamicInvoke(language);
                                        langVersions[language] = langVersion;
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.LogErrorMessage($"Error calling GetLanguageVersion({language}) method: {ex}");
                                    }
                                }

                                // return sucess
                                var info = new ExtensionInfo()
                                {
                                    extensionObj = obj,
                                    assemblyPath = assemblyPath,
                                    extensionVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(assemblyPath).FileVersion,
                                    currentVersion = currentVersion,
                                    exportedFunctions = exportedFunctions,
                                    languages = languages,
                                    languageVersions = langVersions,
                                };
                                return info;
                            }
                        }
                    }
                }
                // Reached when no exported type matches both the configured type name and the
                // IExtension interface.
                throw new Exception(string.Format("Assembly '{0}' does not implement valid IExtension interface", assemblyPath));
            }
            catch (Exception ex)
            {
                Logger.LogErrorMessage(ex.ToString());
            }
            return null;
        }

        // Creates a delegate (method invocation) of a MethodInfo.
        // This method must only be used with top-level plugin functions, and not with any custom methods
        static public Delegate MakeDelegate(MethodInfo method, object target)
        {
            // The method's parameter count and return type choose an open generic Action or Func
            // type. That type is then closed over the actual parameter types, so
            // Delegate.CreateDelegate can bind the method to target with its exact signature.
            var plist = method.GetParameters();
            var rParam = method.ReturnParameter;
            bool isAction = (rParam.ParameterType==typeof(void));

            // A void method with no parameters needs the non-generic Action, since Action<>
            // requires at least one type argument.
            if (isAction && plist.Length == 0)
            {
                return Delegate.CreateDelegate(typeof(Action), target, method);
            }
            else
            {
                Type delegateType;
                if (plist.Length == 0)
                {
                    delegateType = typeof(Func<>);
                }
                else if (plist.Length == 1)
                {
                    if (isAction)
                    {
                        delegateType = typeof(Action<>);
                    }
                    else
                    {
                        delegateType = typeof(Func<,>);
                    }
                }
                else if (plist.Length == 2)
                {
                    if (isAction)
                    {
                        delegateType = typeof(Action<,>);
                    }
                    else
                    {
                        delegateType = typeof(Func<,,>);
                    }
                }
                else if (plist.Length == 3)
                {
                    if (isAction)
                    {
                        delegateType = typeof(Action<,,>);
                    }
                    else
                    {
                        delegateType = typeof(Func<,,,>);
                    }
                }
                else if (plist.Length == 4)
                {
                    if (isAction)
                    {
                        delegateType = typeof(Action<,,,>);
                    }
                    else
                    {
                        delegateType = typeof(Func<,,,,>);
                    }
                }
                else if (plist.Length == 5)
                {
                    if (isAction)
                    {
                        delegateType = typeof(Action<,,,,>);
                    }
                    else
                    {
                        delegateType = typeof(Func<,,,,,>);
                    }
                }
                else if (plist.Length == 6 && !isAction)
                {
                    delegateType = typeof(Func<,,,,,,>);
                }
                else if (plist.Length == 7)
                {
                    if (isAction)
                    {
                        delegateType = typeof(Action<,,,,,,>);
                    }
                    else
                    {
                        delegateType = typeof(Func<,,,,,,,>);
                    }
                }
                else if (plist.Length == 8 && !isAction)
                {
                    delegateType = typeof(Func<,,,,,,,,>);
                }
                else if (plist.Length == 9 && !isAction)
                {
                    delegateType = typeof(Func<,,,,,,,,,>);
                }
                else if (plist.Length == 10 && !isAction)
                {
                    delegateType = typeof(Func<,,,,,,,,,,>);
                }
                else if (plist.Length == 11 && !isAction)
                {
                    delegateType = typeof(Func<,,,,,,,,,,,>);
                }
                else if (plist.Length == 14 && !isAction)
                {
                    delegateType = typeof(Func<,,,,,,,,,,,,,,>);
                }
                else
                {
                    // Counts without a branch are logged and give null. The handled counts are 0
                    // to 5 and 7 for void methods, and 0 to 11 and 14 for methods with a result.
                    Logger.LogErrorMessage(string.Format("MakeDelegate need {0} for {1} args", isAction ? "action" : "func", plist.Length));
                    return null;
                }

                // We need to create a new delegate type with our own types
                var typelist = plist.Select(par =>
                {
                    return par.ParameterType;
                }).ToList();
                if (!isAction)
                {
                    typelist.Add(rParam.ParameterType);
                }
                // CreateDelegate binds to the given instance and requires the delegate type to
                // match the method exactly, which the built type list supplies.
                return Delegate.CreateDelegate(delegateType.MakeGenericType(typelist.ToArray()), target, method);
            }
        }

        /// <summary>
        /// Create a parameter list for a method call based on the Dictionary returned
        /// from serializing the Javascript args. Use reflection to determine exactly
        /// The type of each method parameter.
        /// </summary>
        /// <param name="typeInfo"></param>
        /// <param name="functionName"></param>
        /// <param name="objDict"></param>
        /// <returns></returns>
        static public List<object> BuildFuncArgList(
            Type typeInfo,
            string functionName,
            Dictionary<string, object> objDict)
        {
            // Created lazily, only when some argument needs the reserialize path below.
            JavaScriptSerializer serializer = null;

            // The method is looked up by name alone; LaunchFunction passes the name of the tagged
            // method it already selected.
            var methodInfo = typeInfo.GetMethod(functionName);
            List<object> funcArgs = new List<object>();
            var plist = methodInfo.GetParameters();
            // One argument is produced per parameter, in parameter order, which is the order
            // DynamicInvoke expects.
            funcArgs.Capacity = plist.Length;

            for (int i = 0; i < plist.Length; i++)
            {
                object objFromJson = null;
                // Keys must equal parameter names exactly. Keys with no matching parameter are
                // ignored.
                objDict.TryGetValue(plist[i].Name, out objFromJson);
                // A missing key or a JSON null both give null for that position. Values whose
                // runtime type already equals the parameter type (bool, int or string) pass
                // through unchanged.
                if (objFromJson == null)
                {
                    funcArgs.Add(null);
                }
                else if ((objFromJson is bool) && (plist[i].ParameterType == typeof(bool)))
                {
                    funcArgs.Add(objFromJson);
                }
                else if ((objFromJson is int) && (plist[i].ParameterType == typeof(int)))
                {
                    funcArgs.Add(objFromJson);
                }
                else if ((objFromJson is string) && (plist[i].ParameterType == typeof(string)))
                {
                    funcArgs.Add(objFromJson);
                }
                else
                {
                    // The supplied object is some kind of complex object;
                    // reserialize and deserialize it to the types that the method wants
                    if (serializer == null)
                    {
                        serializer = new JavaScriptSerializer();
                    }
                    // Anything else is turned back into JSON and deserialized straight into the
                    // parameter's type. E.g. for {"count": 5, "tags": ["a","b"]} and parameters
                    // (long count, string[] tags), 5 arrives as int, so it goes through "5" to
                    // Deserialize<long>. The ArrayList for tags becomes ["a","b"] and then
                    // string[].
                    var argObjBody = serializer.Serialize(objFromJson);

                    // The generic Deserialize<T>(string) is closed over the parameter type at run
                    // time, because T is only known through reflection. JSON that does not fit
                    // that type makes this call throw, which fails the whole launch.
                    var methodInfoDeserialize = typeof(JavaScriptSerializer).GetMethod("Deserialize", new Type[] { typeof(string) });
                    var methodInfoDeserializeGeneric = methodInfoDeserialize.MakeGenericMethod(new Type[] { plist[i].ParameterType });
                    var deserializedObj = methodInfoDeserializeGeneric.Invoke(serializer, new object[] { argObjBody });
                    funcArgs.Add(deserializedObj);
                }
            }
            return funcArgs;
        }
    }

}
