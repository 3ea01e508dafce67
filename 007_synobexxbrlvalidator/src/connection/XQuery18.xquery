(: XQuery library module of the validator (namespace MyXQueryLib, imported with the prefix validator
   from com/brarozo/xbrl/validator/connection/XQuery18.xquery through QueryResourceLoader).
   Written from its callers in ElementValidators/VeldalixFormValidator.* and XhtmlValidator.*:
   $cdocs is the instance document, $context the xbrli:context elements, $ele the facts. :)
module namespace validator = "MyXQueryLib";

declare namespace xbrli = "http://www.xbrl.org/2003/instance";
declare namespace xbrldi = "http://xbrl.org/2006/xbrldi";

(: The facts of the instance: every element under the root that refers to a context. :)
declare function validator:getInstaceElementTag($cdocs)
{
  $cdocs/*//*[@contextRef]
};

(: True when $arg contains one of $searchStrings. :)
declare function validator:contains-any-of($arg, $searchStrings)
{
  some $searchString in $searchStrings satisfies contains(string($arg), string($searchString))
};

(: True when the string value of $value is one of the string values in $list. :)
declare function validator:exactSearchFromList($value, $list)
{
  if (empty($value)) then false() else (for $i in $list return string($i)) = string($value[1])
};

(: The explicit dimension members of a context, as written. :)
declare function validator:getMembers($ctx)
{
  $ctx/(xbrli:entity | entity)/(xbrli:segment | segment)/(xbrldi:explicitMember | explicitMember)/normalize-space(text())
};

(: The instant or end date of a context. :)
declare function validator:getEndDate($ctx)
{
  ($ctx/(xbrli:period | period)/(xbrli:instant | instant | xbrli:endDate | endDate))[1]/normalize-space(text())
};

(: True when one of the facts in $ele is reported for a context with a member containing $member. :)
declare function validator:chkMember($ele, $context, $member)
{
  let $ids := $context[(xbrli:entity | entity)/(xbrli:segment | segment)/(xbrldi:explicitMember | explicitMember)[contains(text(), $member)]]/@id
  return exists($ele[@contextRef = $ids])
};

(: True when the facts are reported for an Outstanding (book) value. :)
declare function validator:chkOutstanding($ele, $context)
{
  validator:chkMember($ele, $context, 'Outstanding')
};

(: True when the facts are reported for a Revaluation value. :)
declare function validator:chkRevaluation($ele, $context)
{
  validator:chkMember($ele, $context, 'Revaluation')
};

(: The contexts no fact of $ele is reported for, as <r errmsg='id id ...'/>; empty when there are none. :)
declare function validator:chkEntryForAllEle($ele, $context)
{
  let $missing := $context[not(@id = $ele/@contextRef)]/string(@id)
  return if (empty($missing)) then () else <r errmsg='{$missing}'/>
};

(: True when the contexts $ref1 and $ref2 end on the same date and carry the same members. :)
declare function validator:chkEndDate($ref1, $ref2, $cdocs)
{
  let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context)
  let $c1 := $context[@id = string($ref1)]
  let $c2 := $context[@id = string($ref2)]
  let $m1 := validator:getMembers($c1)
  let $m2 := validator:getMembers($c2)
  return exists($c1) and exists($c2)
    and validator:getEndDate($c1) = validator:getEndDate($c2)
    and count($m1) = count($m2)
    and (every $m in $m1 satisfies $m = $m2)
};

(: The context with the members of $contextRef's context, one year before its instant or end date. :)
declare function validator:getVELDALIXPreYearContext($contextRef, $context)
{
  let $c := $context[@id = string($contextRef)][1]
  let $date := validator:getEndDate($c)
  let $preYear := concat(string(xs:integer(substring($date, 1, 4)) - 1), substring($date, 5))
  let $members := validator:getMembers($c)
  return $context[validator:getEndDate(.) = $preYear
    and count(validator:getMembers(.)) = count($members)
    and (every $m in validator:getMembers(.) satisfies $m = $members)]
};

(: The facts of $elements reported for the contexts of $dimentional_context whose member is one of $list
   and whose date is that of $Ele_context (the other reporting days of the same period). :)
declare function validator:getPairedEle($list, $Ele_context, $elements, $dimentional_context)
{
  let $date := validator:getEndDate($Ele_context[1])
  let $ids := $dimentional_context[validator:getMembers(.) = $list and validator:getEndDate(.) = $date]/@id
  return $elements[@contextRef = $ids]
};

(: The contexts of $dimentional_context with the date of $ele_context and a member containing $name. :)
declare function validator:getContext($ele_context, $dimentional_context, $name)
{
  let $date := validator:getEndDate($ele_context[1])
  return $dimentional_context[validator:getEndDate(.) = $date and (some $m in validator:getMembers(.) satisfies contains($m, $name))]
};
