<tr id="ctl04_TodouhukenRow"><td><strong>•xŽRŒ§</strong><ul></ul></td></tr>
