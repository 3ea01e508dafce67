<?xml version="1.0" encoding="UTF-8"?>
<!-- Turns an inline XBRL 1.0 document (namespace http://www.xbrl.org/2008/inlineXBRL) into the XBRL instance it
     carries. Written for synobex.xbrl.validator (a.DocumentTransformer, .NET XslCompiledTransform, so XSLT 1.0) under
     the file name the validator looks for: APPPATH/processor/Main_xslt20.xsl.
     Output order: schemaRef and linkbaseRef, roleRef, arcroleRef, contexts, units, facts, one footnoteLink.
     Facts: ix:nonFraction, ix:nonNumeric, ix:fraction and ix:tuple outside any tuple, wherever they stand (also in
     ix:hidden); tuple content is the facts that name the tuple's tupleID in tupleRef, in the order of their order
     attribute, and the facts nested in the tuple. Values: ix:exclude is left out, format transforms of the
     transformation registry 2010-04-20 (num* , zerodash, date*) are applied, then scale and sign. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
  xmlns:ix="http://www.xbrl.org/2008/inlineXBRL" xmlns:xbrli="http://www.xbrl.org/2003/instance"
  xmlns:link="http://www.xbrl.org/2003/linkbase" xmlns:xlink="http://www.w3.org/1999/xlink"
  xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" exclude-result-prefixes="ix">
  <xsl:output method="xml" indent="yes" encoding="UTF-8"/>

  <xsl:variable name="facts" select="//ix:nonFraction | //ix:nonNumeric | //ix:fraction | //ix:tuple"/>

  <xsl:template match="/">
    <xbrli:xbrl>
      <xsl:copy-of select="/*/namespace::*[. != 'http://www.w3.org/1999/xhtml' and . != 'http://www.xbrl.org/2008/inlineXBRL'
        and not(starts-with(., 'http://www.xbrl.org/inlineXBRL/transformation/'))]"/>
      <xsl:apply-templates select="//ix:references/link:schemaRef | //ix:references/link:linkbaseRef" mode="copy"/>
      <xsl:apply-templates select="//ix:resources/link:roleRef" mode="copy"/>
      <xsl:apply-templates select="//ix:resources/link:arcroleRef" mode="copy"/>
      <xsl:apply-templates select="//ix:resources/xbrli:context" mode="copy"/>
      <xsl:apply-templates select="//ix:resources/xbrli:unit" mode="copy"/>
      <xsl:apply-templates select="$facts[not(@tupleRef) and not(ancestor::ix:tuple)]" mode="fact"/>
      <xsl:if test="//ix:footnote">
        <link:footnoteLink xlink:type="extended" xlink:role="http://www.xbrl.org/2003/role/link">
          <xsl:for-each select="$facts[@footnoteRefs]">
            <link:loc xlink:type="locator" xlink:href="#{concat(@id, substring(generate-id(), 1 div not(@id)))}" xlink:label="{generate-id()}"/>
          </xsl:for-each>
          <xsl:for-each select="$facts[@footnoteRefs]">
            <xsl:call-template name="arcs">
              <xsl:with-param name="refs" select="normalize-space(@footnoteRefs)"/>
            </xsl:call-template>
          </xsl:for-each>
          <xsl:for-each select="//ix:footnote">
            <link:footnote xlink:type="resource" xlink:label="{@footnoteID}" xml:lang="{ancestor-or-self::*[@xml:lang][1]/@xml:lang}">
              <xsl:attribute name="xlink:role">
                <xsl:value-of select="concat(@footnoteRole, substring('http://www.xbrl.org/2003/role/footnote', 1 div not(@footnoteRole)))"/>
              </xsl:attribute>
              <xsl:apply-templates mode="text"/>
            </link:footnote>
          </xsl:for-each>
        </link:footnoteLink>
      </xsl:if>
    </xbrli:xbrl>
  </xsl:template>

  <!-- One footnoteArc per footnoteID named in a fact's footnoteRefs. -->
  <xsl:template name="arcs">
    <xsl:param name="refs"/>
    <xsl:if test="$refs != ''">
      <xsl:variable name="ref" select="concat(substring-before(concat($refs, ' '), ' '), '')"/>
      <link:footnoteArc xlink:type="arc" xlink:arcrole="http://www.xbrl.org/2003/arcrole/fact-footnote" xlink:from="{generate-id()}" xlink:to="{$ref}"/>
      <xsl:call-template name="arcs">
        <xsl:with-param name="refs" select="substring-after($refs, ' ')"/>
      </xsl:call-template>
    </xsl:if>
  </xsl:template>

  <!-- Copies an element without the namespace nodes of the XHTML page around it. -->
  <xsl:template match="*" mode="copy">
    <xsl:element name="{name()}" namespace="{namespace-uri()}">
      <xsl:copy-of select="@*"/>
      <xsl:apply-templates mode="copy"/>
    </xsl:element>
  </xsl:template>

  <!-- Text content of a fact or footnote: ix:exclude is left out, markup is dropped. -->
  <xsl:template match="ix:exclude" mode="text"/>
  <xsl:template match="*" mode="text">
    <xsl:apply-templates mode="text"/>
  </xsl:template>

  <!-- A fact becomes the element its name attribute names, with the namespace its prefix has on the ix element. -->
  <xsl:template match="*" mode="fact">
    <xsl:variable name="prefix" select="substring-before(@name, ':')"/>
    <xsl:element name="{@name}" namespace="{namespace::*[name() = $prefix]}">
      <xsl:copy-of select="@contextRef | @unitRef | @decimals | @precision | @xsi:nil | @xml:lang"/>
      <xsl:if test="@id or @footnoteRefs">
        <xsl:attribute name="id">
          <xsl:value-of select="concat(@id, substring(generate-id(), 1 div not(@id)))"/>
        </xsl:attribute>
      </xsl:if>
      <xsl:apply-templates select="." mode="value"/>
    </xsl:element>
  </xsl:template>

  <xsl:template match="ix:tuple" mode="value">
    <xsl:variable name="id" select="@tupleID"/>
    <xsl:variable name="tuple" select="generate-id()"/>
    <xsl:apply-templates select="$facts[generate-id(ancestor::ix:tuple[1]) = $tuple and not(@tupleRef)]
      | $facts[$id and @tupleRef = $id]" mode="fact">
      <xsl:sort select="@order" data-type="number"/>
    </xsl:apply-templates>
  </xsl:template>

  <xsl:template match="ix:fraction" mode="value">
    <xsl:if test="not(@xsi:nil = 'true')">
      <xbrli:numerator>
        <xsl:apply-templates select="ix:numerator" mode="number"/>
      </xbrli:numerator>
      <xbrli:denominator>
        <xsl:apply-templates select="ix:denominator" mode="number"/>
      </xbrli:denominator>
    </xsl:if>
  </xsl:template>

  <xsl:template match="ix:nonFraction" mode="value">
    <xsl:if test="not(@xsi:nil = 'true')">
      <xsl:apply-templates select="." mode="number"/>
    </xsl:if>
  </xsl:template>

  <xsl:template match="ix:nonNumeric" mode="value">
    <xsl:variable name="text">
      <xsl:apply-templates mode="text"/>
    </xsl:variable>
    <xsl:call-template name="format">
      <xsl:with-param name="value" select="string($text)"/>
    </xsl:call-template>
  </xsl:template>

  <!-- Number value: format transform, then scale (a power of ten) and sign. -->
  <xsl:template match="*" mode="number">
    <xsl:variable name="text">
      <xsl:apply-templates mode="text"/>
    </xsl:variable>
    <xsl:variable name="plain">
      <xsl:call-template name="format">
        <xsl:with-param name="value" select="normalize-space($text)"/>
      </xsl:call-template>
    </xsl:variable>
    <xsl:variable name="scaled">
      <xsl:choose>
        <xsl:when test="number(@scale) &gt; 0">
          <xsl:value-of select="format-number($plain * concat('1', substring('00000000000000000000', 1, @scale)), '0.####################')"/>
        </xsl:when>
        <xsl:when test="number(@scale) &lt; 0">
          <xsl:value-of select="format-number($plain div concat('1', substring('00000000000000000000', 1, -@scale)), '0.####################')"/>
        </xsl:when>
        <xsl:otherwise>
          <xsl:value-of select="$plain"/>
        </xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:if test="@sign = '-'">-</xsl:if>
    <xsl:value-of select="$scaled"/>
  </xsl:template>

  <xsl:variable name="months" select="' january february march april may june july august september october november december '"/>
  <xsl:variable name="mon" select="' jan feb mar apr may jun jul aug sep oct nov dec '"/>

  <!-- Applies the transform the format attribute names to a value; an unknown or missing format keeps it. -->
  <xsl:template name="format">
    <xsl:param name="value"/>
    <xsl:variable name="f" select="concat(substring-after(@format, ':'), substring(@format, 1 div not(contains(@format, ':'))))"/>
    <xsl:variable name="v" select="normalize-space($value)"/>
    <xsl:variable name="parts" select="translate($v, './-', '   ')"/>
    <xsl:variable name="p1" select="substring-before($parts, ' ')"/>
    <xsl:variable name="p2" select="substring-before(substring-after($parts, ' '), ' ')"/>
    <xsl:variable name="p3" select="substring-after(substring-after($parts, ' '), ' ')"/>
    <xsl:choose>
      <xsl:when test="$f = 'numcommadot' or $f = 'numcomma'">
        <xsl:value-of select="translate($v, ', ', '')"/>
      </xsl:when>
      <xsl:when test="$f = 'numdotcomma'">
        <xsl:value-of select="translate(translate($v, '. ', ''), ',', '.')"/>
      </xsl:when>
      <xsl:when test="$f = 'numspacedot'">
        <xsl:value-of select="translate($v, ' ', '')"/>
      </xsl:when>
      <xsl:when test="$f = 'numspacecomma'">
        <xsl:value-of select="translate(translate($v, ' ', ''), ',', '.')"/>
      </xsl:when>
      <xsl:when test="$f = 'zerodash'">0</xsl:when>
      <xsl:when test="$f = 'dateslasheu' or $f = 'datedoteu'">
        <xsl:call-template name="date">
          <xsl:with-param name="y" select="$p3"/>
          <xsl:with-param name="m" select="$p2"/>
          <xsl:with-param name="d" select="$p1"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:when test="$f = 'dateslashus' or $f = 'datedotus'">
        <xsl:call-template name="date">
          <xsl:with-param name="y" select="$p3"/>
          <xsl:with-param name="m" select="$p1"/>
          <xsl:with-param name="d" select="$p2"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:when test="$f = 'datelonguk' or $f = 'dateshortuk'">
        <xsl:call-template name="date">
          <xsl:with-param name="y" select="substring-after(substring-after($v, ' '), ' ')"/>
          <xsl:with-param name="m" select="substring-before(substring-after($v, ' '), ' ')"/>
          <xsl:with-param name="d" select="substring-before($v, ' ')"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:when test="$f = 'datelongus' or $f = 'dateshortus'">
        <xsl:call-template name="date">
          <xsl:with-param name="y" select="normalize-space(substring-after($v, ','))"/>
          <xsl:with-param name="m" select="substring-before($v, ' ')"/>
          <xsl:with-param name="d" select="substring-before(substring-after($v, ' '), ',')"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="$value"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- Writes yyyy-mm-dd from a year, a month given as a number or an English name (long or short), and a day. -->
  <xsl:template name="date">
    <xsl:param name="y"/>
    <xsl:param name="m"/>
    <xsl:param name="d"/>
    <xsl:variable name="name" select="translate($m, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')"/>
    <xsl:variable name="month">
      <xsl:choose>
        <xsl:when test="number($m) = number($m)">
          <xsl:value-of select="number($m)"/>
        </xsl:when>
        <xsl:when test="contains($months, concat(' ', $name, ' '))">
          <xsl:value-of select="string-length(translate(substring-before($months, concat(' ', $name, ' ')), translate($months, ' ', ''), '')) + 1"/>
        </xsl:when>
        <xsl:otherwise>
          <xsl:value-of select="string-length(translate(substring-before($mon, concat(' ', substring($name, 1, 3), ' ')), translate($mon, ' ', ''), '')) + 1"/>
        </xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:value-of select="concat($y, '-', format-number($month, '00'), '-', format-number(translate($d, ',', ''), '00'))"/>
  </xsl:template>
</xsl:stylesheet>
