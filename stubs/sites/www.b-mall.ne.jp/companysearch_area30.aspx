<tr id="ctl04_TodouhukenRow"><td><strong>˜a‰ÌŽRŒ§</strong><ul></ul></td></tr>
