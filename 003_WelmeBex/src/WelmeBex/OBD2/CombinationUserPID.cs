/*
 * Builds a user-defined reading from an ordered list of operations, each adding, subtracting,
 * multiplying or dividing a constant or another PID's value into a running total that starts at 0.
 * The requiredPidResponses dictionary holds one key per PID that the operations reference, and
 * AddOperation and RemoveOperation keep those keys in step with the list. As readings arrive,
 * AddPIDResponse stores each one under its PID and, once every key has a value, returns a new
 * response computed in both metric and English units. Reset empties the stored values, and ToXml
 * and UpdateFromXmlNode write and read the name, category, id, units, active flag and operations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using UniqueId = WelmeBex.OBD2.Parameters.UniqueId;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// A combination PID is a user defined PID created from a combination of other PIDs.
    /// </summary>
    public class CombinationUserPID : UserPID, IEnumerable<UserDefinedOperation>
    {
        #region Member Variables

        /// <summary>
        /// A null value means no response has arrived yet for that PID, either since the operation
        /// was added or since Reset, and it stops evaluation.
        /// </summary>
        private Dictionary<PID, PIDResponse> requiredPidResponses = new Dictionary<PID, PIDResponse>();
        /// <summary>
        /// Operations apply strictly first to last with no precedence, so [Add A, Multiply 2, Add
        /// 1] computes (A * 2) + 1.
        /// </summary>
        private List<UserDefinedOperation> operations = new List<UserDefinedOperation>();

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// The name is also used as the description, and uniqueId may be null, as FromXml passes.
        /// </summary>
        public CombinationUserPID(string name, int pidNumber, Units.Units units, UniqueId uniqueId)
            : base(name, name, pidNumber, UpdatePriority.Unknown, units, uniqueId)
        {
            // New combinations start active; UpdateFromXmlNode may replace this from the IsActive
            // element.
            IsActive = true;
        }

        #endregion Constructors

        #region Methods

        public override bool IsActive { get; set; }

        public override void SetName(string name)
        {
            base.SetName(name);
            // Keeps Description equal to the name whenever the name changes.
            Description = name;
        }

        /// <summary>
        /// Remove an operation from the user defined PID.
        /// </summary>
        /// <param name="operation"></param>
        public void RemoveOperation(UserDefinedOperation operation)
        {
            // An operation that is not in the list is ignored.
            if (operations.Contains(operation))
            {
                operations.Remove(operation);

                if (operation is UserDefinedPIDOperation)
                {
                    // Several operations may share one PID key, so the key is dropped only when no
                    // remaining operation still refers to that PID.
                    bool exists = false;
                    PID pid = ((UserDefinedPIDOperation)operation).PID;

                    foreach (UserDefinedOperation userDefinedOperation in operations)
                    {
                        if (userDefinedOperation != operation
                            && userDefinedOperation is UserDefinedPIDOperation
                            && ((UserDefinedPIDOperation)userDefinedOperation).PID == pid)
                        {
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                        requiredPidResponses.Remove(pid);
                }
            }
        }

        /// <summary>
        /// Add an operation to the user defined PID.
        /// </summary>
        /// <param name="operation"></param>
        public void AddOperation(UserDefinedOperation operation)
        {
            if (operation is UserDefinedPIDOperation)
            {
                UserDefinedPIDOperation userDefinedPIDOperation = (UserDefinedPIDOperation)operation;

                // The null value makes AddPIDResponse wait for this PID; a second operation on the
                // same PID reuses the existing key.
                if (!requiredPidResponses.ContainsKey(userDefinedPIDOperation.PID))
                    requiredPidResponses.Add(userDefinedPIDOperation.PID, null);
            }

            // New operations go to the end, so they are applied last.
            operations.Add(operation);
        }

        /// <summary>
        /// Moves an operation up the list of operations (performed first).
        /// </summary>
        /// <param name="operation"></param>
        public void MoveOperationUp(UserDefinedOperation operation)
        {
            if (operations.Contains(operation))
            {
                int index = operations.IndexOf(operation);

                // The first operation cannot move further up.
                if (index != 0)
                {
                    operations.Remove(operation);
                    // After removal the later items shift left, so inserting at index - 1 swaps it
                    // with its predecessor: in [a, b, c], moving c removes it to give [a, b] and
                    // inserts at 1 to give [a, c, b].
                    operations.Insert(index - 1, operation);
                }
            }
        }

        /// <summary>
        /// Moves an operation down the list of operations (performed later).
        /// </summary>
        /// <param name="operation"></param>
        public void MoveOperationDown(UserDefinedOperation operation)
        {
            if (operations.Contains(operation))
            {
                int index = operations.IndexOf(operation);

                // The last operation cannot move further down.
                if (index != operations.Count - 1)
                {
                    operations.Remove(operation);
                    // In [a, b, c], moving a removes it to give [b, c] and inserts at 1 to give
                    // [b, a, c].
                    operations.Insert(index + 1, operation);
                }
            }
        }

        /// <summary>
        /// Reset the user defined PID, so previous PID response values do not affect
        /// the return response value.
        /// </summary>
        public void Reset()
        {
            // The keys are copied into a list first because setting a value through the indexer
            // while enumerating Keys would invalidate the enumerator.
            foreach (PID pid in new List<PID>(requiredPidResponses.Keys))
            {
                requiredPidResponses[pid] = null;
            }
        }

        /// <summary>
        /// Adds another PIDResponse to a required PID.
        /// </summary>
        /// <param name="pidResponse"></param>
        /// <returns></returns>
        public PIDResponse AddPIDResponse(PIDResponse pidResponse)
        {
            // Stays null when the response's PID is not required or when some required PID has no
            // response yet.
            PIDResponse returnPIDResponse = null;

            // Responses for PIDs that no operation uses are ignored.
            if (requiredPidResponses.ContainsKey(pidResponse.PID))
            {
                // Locking on the dictionary keeps this update and check from running alongside
                // Apply, which takes the same lock.
                lock (requiredPidResponses)
                {
                    requiredPidResponses[pidResponse.PID] = pidResponse;

                    bool hasAllPidResponses = true;
                    // Tracks the newest Time among all stored responses, starting from the
                    // incoming one.
                    PIDResponse lastPidResponse = pidResponse;

                    foreach (var keyresponsePair in requiredPidResponses)
                    {
                        // One missing response is enough to stop the scan and return null.
                        if (keyresponsePair.Value == null)
                        {
                            hasAllPidResponses = false;
                            break;
                        }
                        else
                        {
                            if (keyresponsePair.Value.Time > lastPidResponse.Time)
                                lastPidResponse = keyresponsePair.Value;
                        }
                    }

                    if (hasAllPidResponses)
                    {
                        // Evaluated once per unit system, so the result carries both values; each
                        // PID operation reads its stored response in the requested system.
                        double value = EvaluateResponse(UnitSystem.Metric);
                        double valueEnglish = EvaluateResponse(UnitSystem.English);

                        returnPIDResponse = new ExternalPIDResponse(this, value, valueEnglish, Units);
                        // The result takes the time of the newest contributing response, so inputs
                        // at times 10 and 12 give a result at time 12.
                        returnPIDResponse.SetTimeFrom(lastPidResponse);
                        // The unit system is copied from the response that triggered the
                        // calculation.
                        returnPIDResponse.UnitSystem = pidResponse.UnitSystem;
                    }
                }
            }

            return returnPIDResponse;
        }

        /// <summary>
        /// evaluates all operations of the user defines PID.
        /// </summary>
        /// <param name="unitSystem"></param>
        /// <returns></returns>
        private double EvaluateResponse(UnitSystem unitSystem)
        {
            // Starting from 0 means a leading Multiply always yields 0 and a leading Subtract
            // negates its operand.
            double evaluatedValue = 0;

            foreach (UserDefinedOperation operation in operations)
            {
                // Operations of any other type are skipped and leave the total unchanged.
                if (operation is UserDefinedConstantOperation)
                {
                    evaluatedValue = ((UserDefinedConstantOperation)operation).Evaluate(evaluatedValue);
                }
                else if (operation is UserDefinedPIDOperation)
                {
                    UserDefinedPIDOperation pidOperation = (UserDefinedPIDOperation)operation;

                    // Only called from AddPIDResponse after every key has a non-null value, so the
                    // looked-up response is present.
                    evaluatedValue = pidOperation.Evaluate(evaluatedValue, requiredPidResponses[pidOperation.PID], unitSystem);
                }
            }

            return evaluatedValue;
        }

        /// <summary>
        /// Gets a string based evaluation of the user defined PID.
        /// </summary>
        /// <returns></returns>
        private string GetPIDFormulaString()
        {
            // Each later operation wraps the whole expression so far in parentheses, which mirrors
            // the strict left-to-right evaluation.
            StringBuilder builder = new StringBuilder();

            foreach (UserDefinedOperation operation in operations)
            {
                // For [Add A, Multiply 2, Add 1] the builder goes "A", then "(A * 2)", then "((A *
                // 2) + 1)", and the outer pair is removed below to give "(A * 2) + 1".
                if (builder.Length == 0)
                    builder.Append(operation.EvaluateString(true));
                else
                {
                    builder.Insert(0, "(");
                    builder.Append(operation.EvaluateString(false));
                    builder.Append(")");
                }
            }

            // Only one outer pair is removed, and only when the text both starts and ends with a
            // parenthesis; a single-operation formula such as "A" stays as it is.
            if (builder.Length > 0 && (builder[0] == '(') && (builder[builder.Length - 1] == ')'))
            {
                builder.Remove(0, 1);
                builder.Remove(builder.Length - 1, 1);
            }

            return builder.ToString();
        }

        public string GetPIDFormula()
        {
            // With no operations this returns an empty string.
            return GetPIDFormulaString();   
        }

        public override string ToString()
        {
            return Name;
        }

        public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            // The base class writes its elements first, and these child elements follow them
            // inside the same parent.
            base.ToXml(writer, cultureInfo);

            writer.WriteStartElement("Name");
            writer.WriteString(Name);
            writer.WriteEndElement();

            writer.WriteStartElement("Category");
            writer.WriteString(Category);
            writer.WriteEndElement();

            writer.WriteStartElement("UniqueId");
            writer.WriteString(UniqueId.ToString());
            writer.WriteEndElement();

            // The Units element is left out when there are no units; on load the existing units
            // are then kept.
            if (Units != null)
            {
                writer.WriteStartElement("Units");
                Units.ToXml(writer, cultureInfo);
                writer.WriteEndElement();
            }

            writer.WriteStartElement("IsActive");
            // bool formats as "True" or "False", which bool.Parse reads back in UpdateFromXmlNode.
            writer.WriteString(IsActive.ToString(cultureInfo));
            writer.WriteEndElement();

            writer.WriteStartElement("Operations");
            foreach (UserDefinedOperation operation in operations)
            {
                // The type attribute names the operation class so that UpdateFromXmlNode can
                // choose the matching FromXml loader.
                writer.WriteStartElement("Operation");
                if (operation is UserDefinedConstantOperation)
                {
                    UserDefinedConstantOperation operationAs = (UserDefinedConstantOperation)operation;

                    writer.WriteAttributeString("type", "UserDefinedConstantOperation");
                    operationAs.ToXml(writer, cultureInfo);
                }
                else if (operation is UserDefinedPIDOperation)
                {
                    UserDefinedPIDOperation operationAs = (UserDefinedPIDOperation)operation;

                    writer.WriteAttributeString("type", "UserDefinedPIDOperation");
                    operationAs.ToXml(writer, cultureInfo);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Retrieves a combination user defined pid from an xml node.
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        internal static CombinationUserPID FromXml(XmlNode xmlNode, CultureInfo cultureInfo, int number)
        {
            // A uid attribute means the node refers to an existing user PID looked up through
            // UserPIDManager; the as-cast gives null if that PID is not a CombinationUserPID.
            if (xmlNode.Attributes["uid"] != null)
            {
                return UserPIDManager.Find(new UniqueId(xmlNode.Attributes["uid"].InnerText)) as CombinationUserPID;
            }
            else
            {
                // Starts blank, with empty units and no id, and is then filled from the node.
                CombinationUserPID pid = new CombinationUserPID(string.Empty, number, WelmeBex.OBD2.Units.Units.Empty, null);

                pid.UpdateFromXmlNode(xmlNode, cultureInfo, number);

                return pid;
            }
        }

        protected override void UpdateFromXmlNode(XmlNode xmlNode, CultureInfo cultureInfo, int number)
        {
            // The Name element is required, and SetName also sets Description; Number comes from
            // the caller, not from the XML.
            SetName(xmlNode["Name"].InnerText);
            Number = number;
            if (xmlNode["Units"] != null)
                Units = WelmeBex.OBD2.Units.Units.FromXml(xmlNode["Units"], cultureInfo);
            if (xmlNode["IsActive"] != null)
                IsActive = bool.Parse(xmlNode["IsActive"].InnerText);
            if (xmlNode["Category"] != null)
                Category = xmlNode["Category"].InnerText;
            if (xmlNode["UniqueId"] != null)
                UniqueId = new UniqueId(xmlNode["UniqueId"].InnerText);

            // The Operations element is required; operations are added in document order through
            // AddOperation, which rebuilds the required-PID keys, and unknown type values are
            // skipped.
            foreach (XmlNode operationNode in xmlNode["Operations"].SelectNodes("Operation"))
            {
                if (operationNode.Attributes["type"].InnerText == "UserDefinedConstantOperation")
                    AddOperation(UserDefinedConstantOperation.FromXml(operationNode, cultureInfo));
                else if (operationNode.Attributes["type"].InnerText == "UserDefinedPIDOperation")
                    AddOperation(UserDefinedPIDOperation.FromXml(operationNode, cultureInfo));
            }
        }

        /// <summary>
        /// Returns a list of required PIDs that are needed for the combination user PID calculation.
        /// </summary>
        /// <returns></returns>
        public PID[] GetRequiredPIDs()
        {
            // Each PID appears once even when several operations use it, and the order follows the
            // dictionary, not the operation list.
            PID[] requiredPIDs = new PID[requiredPidResponses.Keys.Count];
            requiredPidResponses.Keys.CopyTo(requiredPIDs, 0);

            return requiredPIDs;
        }

        /// <summary>
        /// Applies parameters from another user PID to this PID.
        /// </summary>
        /// <param name="userPID"></param>
        public override void Apply(UserPID userPID)
        {
            // Both collections are cleared under the lock before base.Apply copies the other PID's
            // parameters, so AddPIDResponse never sees old operations mixed with new ones.
            lock (requiredPidResponses)
            {
                requiredPidResponses.Clear();
                operations.Clear();

                base.Apply(userPID);
            }
        }

        /// <summary>
        /// Clones another user PID.
        /// </summary>
        /// <returns></returns>
        public CombinationUserPID Clone()
        {
            // The clone starts with the same name, number, units and id, and Apply then copies the
            // rest from this instance.
            CombinationUserPID otherPID = new CombinationUserPID(Name, Number, Units, UniqueId);
            otherPID.Apply(this);

            return otherPID;
        }

        public IEnumerator<UserDefinedOperation> GetEnumerator()
        {
            // Enumerates the live list, so adding, removing or moving operations during
            // enumeration makes the enumerator throw.
            return operations.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return operations.GetEnumerator();
        }

        #endregion Methods
    }
}
