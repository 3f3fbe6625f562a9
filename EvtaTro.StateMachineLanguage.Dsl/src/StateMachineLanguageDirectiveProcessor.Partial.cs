using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.IO;

namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// Base directive processor for working with StateMachineLanguageDirectiveProcessor extension.
	/// Inherit from this class and override members you wish to handle differently.
	/// </summary>
	public class StateMachineLanguageDirectiveProcessorBase : Microsoft.VisualStudio.TextTemplating.RequiresProvidesDirectiveProcessor
	{
		/// <summary>
		/// Directive processor name
		/// </summary>
		public const string StateMachineLanguageDirectiveProcessorName = "StateMachineLanguageDirectiveProcessor";
		
		// Constants for supported parameter names
		private const string requiresFileParameter = "FileName";
		private const string requiresValidationParameter = "Validation";
		private const string providesModelParameter = "StateMachine";
		private const string defaultProvidesModelParameter = "StateMachine";
		private const string supportedDirectiveName = "StateMachineLanguage";
		
		// Ensures that the path conversion method is generated only once per processing run
		private bool oneTimeCodeGenerated;
		

		#region Visual Studio Integration

		/// <summary>
		/// Constructs an instance of the <see cref="StateMachineLanguageDirectiveProcessorBase"/> class.
		/// </summary>
		public StateMachineLanguageDirectiveProcessorBase()
		{
		}

		/// <summary>
		/// Gets the friendly name of the directive processor.
		/// </summary>
		protected override string FriendlyName
		{
			get
			{
				return StateMachineLanguageDirectiveProcessorName;
			}
		}

		/// <summary>
		/// Determines whether the directive requested by T4 is supported.
		/// </summary>
		/// <param name="directiveName">Name of the directive to look for and create.</param>
		/// <returns>True if handling the directive, otherwise false.</returns>
		public override bool IsDirectiveSupported(string directiveName)
		{
			return StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
		}
		#endregion
		#region Code Generation
		/// <summary>
		/// Prepare for a code generation run with this processor.  
		/// </summary>
		/// <param name="languageProvider">Instantiation of the VS language specific CodeDomProvider.</param>
		/// <param name="templateContents">Contents of the T4 template.</param>
		/// <param name="errors">CompilerErrorCollection for capturing any generation errors.</param>
		public override void StartProcessingRun(CodeDomProvider languageProvider, string templateContents, CompilerErrorCollection errors)
		{
			oneTimeCodeGenerated = false;
			base.StartProcessingRun(languageProvider, templateContents, errors);
		}

		/// <summary>
		/// Initialize the dictionary of requires based on the directive.
		/// </summary>
		/// <param name="directiveName">The name of the directive to be created.</param>
		/// <param name="requiresDictionary">Dictionary of required parameters.</param>
		protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				requiresDictionary[requiresFileParameter] = null;
				requiresDictionary[requiresValidationParameter] = "";
			}
		}

		/// <summary>
		/// Initialize the dictionary of provides based on the directive. 
		/// </summary>
		/// <param name="directiveName">The name of the directive to be created.</param>
		/// <param name="providesDictionary">Dictionary of provided parameters.</param>
		protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				providesDictionary[providesModelParameter] = defaultProvidesModelParameter;
			}
		}

		/// <summary>
		/// Generate member code to support the 'provides' parameters of the directive.
		/// </summary>
		/// <param name="directiveName">The name of the directive being created.</param>
		/// <param name="codeBuffer">StringBuilder for the class body code.</param>
		/// <param name="languageProvider">Instantiation of the VS language specific CodeDomProvider.</param>
		/// <param name="requiresArguments">Arguments provided by 'requires' entries.</param>
		/// <param name="providesArguments">Arguments required by 'provides' entries.</param>
		protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 && languageProvider != null)
			{
				CodeMemberField valueMember = new CodeMemberField();
				valueMember.Name = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value";
				valueMember.Type = new CodeTypeReference(typeof(EvtaTro.StateMachineLanguage.StateMachine));
				valueMember.Attributes = MemberAttributes.Private;

				CodeMemberProperty property = new CodeMemberProperty();
				property.Name = providesArguments[providesModelParameter];
				property.Type = new CodeTypeReference(typeof(EvtaTro.StateMachineLanguage.StateMachine));
				property.Attributes = MemberAttributes.Private;
				property.HasSet = false;
				property.HasGet = true;
				property.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), valueMember.Name)));

				CodeMemberMethod convertPathMethod = null;
				if (!oneTimeCodeGenerated && System.IO.File.Exists(this.Host.TemplateFile))
				{
					convertPathMethod = new CodeMemberMethod();
					convertPathMethod.Name = "ConvertStateMachineRelativePathToTemplateRelativePath";
					convertPathMethod.ReturnType = new CodeTypeReference(typeof(string));
					convertPathMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "path"));
					convertPathMethod.Attributes = MemberAttributes.Public;

					CodeVariableDeclarationStatement resolvedModelPath = new CodeVariableDeclarationStatement(typeof(string), "modelPath", new CodePrimitiveExpression(requiresArguments[requiresFileParameter]));
					convertPathMethod.Statements.Add(resolvedModelPath);
					CodeVariableDeclarationStatement resolvedTemplatePath = new CodeVariableDeclarationStatement(typeof(string), "templatePath", new CodePrimitiveExpression(this.Host.TemplateFile));
					convertPathMethod.Statements.Add(resolvedTemplatePath);
					CodeMethodReturnStatement returnStatement = new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation"), "ConvertModelRelativePathToTemplateRelativePath"), new CodeVariableReferenceExpression("modelPath"), new CodeVariableReferenceExpression("templatePath"), new CodeVariableReferenceExpression("path")));
					convertPathMethod.Statements.Add(returnStatement);
				}

				CodeGeneratorOptions generatorOpts = new CodeGeneratorOptions();
				generatorOpts.BlankLinesBetweenMembers = true;
				generatorOpts.IndentString = "    ";
				generatorOpts.VerbatimOrder = true;
				generatorOpts.BracingStyle = "C";
  
				using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
				{
					// generate members (multiple members results in one call of this method)
					languageProvider.GenerateCodeFromMember(valueMember, writer, generatorOpts);
					languageProvider.GenerateCodeFromMember(property, writer, generatorOpts);
					if (convertPathMethod != null)
					{
						languageProvider.GenerateCodeFromMember(convertPathMethod, writer, generatorOpts);
					}
				}

				oneTimeCodeGenerated = true;
			}
		}

		/// <summary>
		/// Generate code registering the domain models with the store.
		/// </summary>
		/// <param name="directiveName">The name of the directive being created.</param>
		/// <param name="codeBuffer">StringBuilder for the class body code.</param>
		/// <param name="languageProvider">Instantiation of the VS language specific CodeDomProvider.</param>
		/// <param name="requiresArguments">Arguments provided by 'requires' entries.</param>
		/// <param name="providesArguments">Arguments required by 'provides' entries.</param>
		protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 && languageProvider != null)
			{
				string[] domainModelTypeNames =
				{
					"Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel",
					"EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel"
				};
				CodeGeneratorOptions generatorOpts = new CodeGeneratorOptions();
				generatorOpts.BlankLinesBetweenMembers = true;
				generatorOpts.IndentString = "    ";
				generatorOpts.VerbatimOrder = true;
				generatorOpts.BracingStyle = "C";

				using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
				{
					// Add domain registration code with store
					foreach (string domainModelTypeName in domainModelTypeNames)
					{
						CodeMethodReferenceExpression addMethod = new CodeMethodReferenceExpression(new CodeThisReferenceExpression(), "AddDomainModel");
						CodeTypeOfExpression type = new CodeTypeOfExpression(domainModelTypeName);
						CodeExpressionStatement expression = new CodeExpressionStatement(new CodeMethodInvokeExpression(addMethod, type));
						languageProvider.GenerateCodeFromStatement(expression, writer, generatorOpts);
					}
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether to use the LoadModelAndDiagram vs the LoadModel serialization method.  Note, that turning this 
		/// on will load the designer when loading the model, this may fail in command line scenarios.
		/// </summary>
		protected virtual bool LoadDiagramData
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Generate member code to isolate the model loading from the rest of the template.
		/// </summary>
		/// <param name="directiveName">The name of the directive being created.</param>
		/// <param name="codeBuffer">StringBuilder for the class body code</param>
		/// <param name="languageProvider">Instantiation of the VS language specific CodeDomProvider</param>
		/// <param name="requiresArguments">Arguments provided by 'requires' entries</param>
		/// <param name="providesArguments">Arguments required by 'provides' entries</param>
		protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				// Use the encoding of the model file for the output
				string stateMachineFileName = requiresArguments[requiresFileParameter];
				if (!string.IsNullOrEmpty(stateMachineFileName) && System.IO.File.Exists(stateMachineFileName)) 
				{
					this.Host.SetOutputEncoding(Microsoft.VisualStudio.TextTemplating.EncodingHelper.GetEncoding(stateMachineFileName), false);
				}
				if (languageProvider != null)
				{
					// Create model with transaction to fire the Load from disk code
					string transactionName = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Transaction";
					CodeVariableDeclarationStatement transactionStatement = new CodeVariableDeclarationStatement(new CodeTypeReference(typeof(Microsoft.VisualStudio.Modeling.Transaction)), transactionName, new CodePrimitiveExpression(null));
					CodeStatement transactionDispose = new CodeConditionStatement(new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression(transactionName), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)), new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionName), "Dispose")));

					List<CodeStatement> transactionStatements = new List<CodeStatement>();
					transactionStatements.Add(new CodeVariableDeclarationStatement(new CodeTypeReference(typeof(Microsoft.VisualStudio.Modeling.SerializationResult)), "serializationResult", new CodeObjectCreateExpression(new CodeTypeReference(typeof(Microsoft.VisualStudio.Modeling.SerializationResult)))));

					CodeExpression loadStatement;
					CodeExpression enableDiagramRules = null;
					CodeStatement diagFileNameMember = null;
					CodeStatement diagFileNameAssignment = null;
					if (LoadDiagramData)
					{
						enableDiagramRules = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("StateMachineLanguageDomainModel"), "EnableDiagramRules"), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"));
						diagFileNameMember = new CodeVariableDeclarationStatement(new CodeTypeReference("System.String"), "diagramFileName");
						diagFileNameAssignment = new CodeAssignStatement(new CodeVariableReferenceExpression("diagramFileName"), new CodeBinaryOperatorExpression(new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), CodeBinaryOperatorType.Add, new CodePrimitiveExpression(".diagram")));
						loadStatement = new CodeMethodInvokeExpression(
							new CodeMethodReferenceExpression(
								new CodeFieldReferenceExpression(
									new CodeTypeReferenceExpression(typeof(StateMachineLanguageSerializationHelper)),
									"Instance"),
									"LoadModelAndDiagram"), 
									new CodeVariableReferenceExpression("serializationResult"), 
									new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), 
									new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
									new CodeVariableReferenceExpression("diagramFileName"),
									new CodePrimitiveExpression(null),
									new CodePrimitiveExpression(null)
									);
	
					}
					else
					{
						loadStatement = new CodeMethodInvokeExpression(
							new CodeMethodReferenceExpression(
								new CodeFieldReferenceExpression(
									new CodeTypeReferenceExpression(typeof(StateMachineLanguageSerializationHelper)),
									"Instance"),
									"LoadModel"), 
									new CodeVariableReferenceExpression("serializationResult"), 
									new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), 
									new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
									new CodePrimitiveExpression(null),
									new CodePrimitiveExpression(null)
									);
					}

					CodeStatement assignment = new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value"), loadStatement);

					transactionStatements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(transactionName),
								new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(
						new CodePropertyReferenceExpression(
						new CodeThisReferenceExpression(), "Store"), "TransactionManager"), "BeginTransaction", new CodePrimitiveExpression("Load"), new CodePrimitiveExpression(true))));
					transactionStatements.Add(assignment);
					transactionStatements.Add(new CodeConditionStatement(
						new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("serializationResult"), "Failed"),
						new CodeThrowExceptionStatement(new CodeObjectCreateExpression(new CodeTypeReference(typeof(Microsoft.VisualStudio.Modeling.SerializationException)), new CodeVariableReferenceExpression("serializationResult")))));
					transactionStatements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionName), "Commit")));

					CodeStatement transactionStatement2 = new CodeTryCatchFinallyStatement(transactionStatements.ToArray(), new CodeCatchClause[] { }, new CodeStatement[] { transactionDispose });

					// Validation
					string validation = requiresArguments[requiresValidationParameter];
					CodeExpression validateStatement = null;
					if (!string.IsNullOrEmpty(validation))
					{
						validateStatement = new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ValidateStore", new CodePrimitiveExpression(validation), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Errors"));
					}

					// Generate code
					CodeGeneratorOptions generatorOpts = new CodeGeneratorOptions();
					generatorOpts.BlankLinesBetweenMembers = true;
					generatorOpts.IndentString = "    ";
					generatorOpts.VerbatimOrder = true;
					generatorOpts.BracingStyle = "C";

					using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
					{
						// Generate code
						if (enableDiagramRules != null)
						{
							languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(enableDiagramRules), writer, generatorOpts);
						}
						if (diagFileNameMember != null)
						{
							languageProvider.GenerateCodeFromStatement(diagFileNameMember, writer, generatorOpts);
							languageProvider.GenerateCodeFromStatement(diagFileNameAssignment, writer, generatorOpts);
						}
						languageProvider.GenerateCodeFromStatement(transactionStatement, writer, generatorOpts);
						languageProvider.GenerateCodeFromStatement(transactionStatement2, writer, generatorOpts);
						if (validateStatement != null)
						{
							languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(validateStatement), writer, generatorOpts);
						}
					}
				}
			}
		}
		#endregion


		#region Post Processing
		/// <summary>
		/// Perform any directive specific post-processing of the arguments.
		/// </summary>
		/// <param name="directiveName">The name of the directive being created.</param>
		/// <param name="requiresArguments">Arguments provided by 'requires' entries.</param>
		/// <param name="providesArguments">Arguments required by 'provides' entries.</param>
		protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				// resolve path to directive dependency file
				requiresArguments[requiresFileParameter] = this.Host.ResolvePath(requiresArguments[requiresFileParameter]);
			}
		}
		#endregion


		#region DSL Directive Processor Service
		/// <summary>
		/// Get imports necessary for the generated code to use 
		/// </summary>
		/// <returns>List of imports</returns>
		public override string[] GetImportsForProcessingRun()
		{
			List<string> list = new List<string>(base.GetImportsForProcessingRun());
			list.Add("Microsoft.VisualStudio.Modeling");
			list.Add("System.CodeDom.Compiler");
			list.Add("EvtaTro.StateMachineLanguage");
			return list.ToArray();
		}

		/// <summary>
		/// Give host additional references as necessary for the generated code to use
		/// </summary>
		public override string[] GetReferencesForProcessingRun()
		{
			List<string> list = new List<string>(base.GetReferencesForProcessingRun());
			list.Add(this.GetType().Assembly.Location);
			list.Add(typeof(Microsoft.VisualStudio.Modeling.Diagrams.Diagram).Assembly.Location);
			list.Add(typeof(Microsoft.VisualStudio.Modeling.Store).Assembly.Location);
			return list.ToArray();
		}
		#endregion
	}
}
