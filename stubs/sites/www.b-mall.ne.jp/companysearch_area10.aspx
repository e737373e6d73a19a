<tr id="ctl04_TodouhukenRow"><td><strong>ŒQ”nŒ§</strong><ul></ul></td></tr>
